/*
 * Plays a pooled stair's build-up animation and tells the stair's own actor when it is ready. When
 * Spawn is called with true, every cube is hidden and put back at its stored start position, and
 * AppearAnimation runs after appearingDelay. AppearAnimation then raises the cubes one after
 * another into place and sends SignalStairIsReady once the last tween should have ended. If
 * appearing is switched off, it sends the signal at once instead.
 */
using DG.Tweening;
using Homebrew;
using UnityEngine;

namespace Cellar
{
    public class BehaviorStairAppear : ActorBehavior, IPoolable
    {
        [Bind] private DataBlockPositions positions;
        [Bind] private DataStairsAnimation animation;

        /// <summary>
        /// Subtracted from each cube's target position, so every cube starts 20 units below its
        /// place and rises to it.
        /// </summary>
        private Vector3 from = new Vector3(0, 20f, 0);

        public void Spawn(bool arg)
        {
            if (arg)
            {
                //Reset blocks on pool respawn
                for (var i = 0; i < positions.cubes.Count; i++)
                {
                    positions.cubes[i].gameObject.SetActive(false);
                    // startPos is paired with cubes by index and must hold at least as many
                    // entries.
                    positions.cubes[i].localPosition = positions.startPos[i];
                }

                Timer.Add(animation.appearingDelay, AppearAnimation);
            }
            else
            {
                // Turns the appearing animation back on for the next use of this stair.
                animation.isShowAppearing = true;
            }
        }

        public void AppearAnimation()
        {
            if (!animation.isShowAppearing)
            {
                actor.signals.Send(new SignalStairIsReady());
                return;
            }

            for (int i = 0; i < positions.cubes.Count; i++)
            {
                // Staggers the cubes: cube i starts i × 0.08 s after the first with the default
                // settings.
                var delay = i * animation.appearingStepDelay;
                var newPos = positions.cubes[i].localPosition;
                positions.cubes[i].localPosition = newPos - from;
                positions.cubes[i].gameObject.SetActive(true);
                positions.cubes[i].DOLocalMove(newPos,
                    animation.appearingDuration).SetEase(Ease.OutSine).SetDelay(delay);
            }

            // Total wait is count × step + duration. For 5 cubes that is 5 × 0.08 + 0.45 = 0.85 s,
            // while the last cube finishes at 4 × 0.08 + 0.45 = 0.77 s.
            var appearAnimationTime = positions.cubes.Count * animation.appearingStepDelay + animation.appearingDuration;
            
            Timer.Add(appearAnimationTime, () =>
            {
                actor.signals.Send(new SignalStairIsReady());
            });
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            positions.cubes.Clear();
        }
    }
}
