/*
 * Fires a stair's hazard when the stair reports it is ready. A FLAT_SHOOT stair fires one pooled
 * bullet per entry in its delays array, and a FLAT_LASER stair places a single laser. Every
 * projectile appears at spawnPoint, which is taken in the stair's local space.
 */
using System;
using Homebrew;
using UnityEngine;
using Timer = Homebrew.Timer;

namespace Cellar
{
    public class BehaviorStairShoot : ActorBehavior, IReceive<SignalStairIsReady>
    {
        [Bind] private DataStairType stairType;
        [Bind] private DataStairShoot stairShoot;

        public void HandleSignal(SignalStairIsReady arg)
        {
            if (stairType.stairType == StairType.FLAT_SHOOT)
            {
                Shoot();
            }

            if (stairType.stairType == StairType.FLAT_LASER)
            {
                Laser();
            }
        }

        private void Shoot()
        {
            GameObject prefab = Toolbox.Get<FactoryStairscase>().bulletPrefab;

            foreach (var delay in stairShoot.delays)
            {
                // Delays under 0.01 fire at once instead of through the Timer. The default single
                // zero entry therefore fires one bullet immediately.
                if (Math.Abs(delay) < 0.01f)
                {
                    Shoot(prefab);
                }
                else
                {
                    Timer.Add(delay, () =>
                    {
                        Shoot(prefab);
                    });
                }   
            }
        }

        private void Laser()
        {
            GameObject laserPrefab = Toolbox.Get<FactoryStairscase>().laserPrefab;

            var go = this.Populate(Pool.Entities, laserPrefab);
            // TransformPoint treats spawnPoint as local to the stair, so the laser appears at the
            // same spot on the stair wherever the stair is.
            go.transform.position = actor.transform.TransformPoint(stairShoot.spawnPoint);
        }

        private void Shoot(GameObject prefab)
        {
            var go = this.Populate(Pool.Entities, prefab);
            go.transform.position = actor.transform.TransformPoint(stairShoot.spawnPoint);
            // The force is direction times speed. The defaults give (0, 0, -100), applied with
            // AddForce's default force mode.
            go.GetComponent<Rigidbody>().AddForce(stairShoot.direction * stairShoot.speed);
        }
    }
}
