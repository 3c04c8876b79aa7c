/*
 * Builds the stair course from pooled prefabs. Init fills the Entities pool with every stair,
 * projectile and effect prefab, Spawn maps a StairType to its prefab, and RandomPattern picks the
 * next block pattern from three difficulty lists.
 */
using System;
using System.Collections.Generic;
using Homebrew;
using UnityEngine;

namespace Cellar
{
    [CreateAssetMenu(fileName = "FactoryStairscase", menuName = "Factories/FactoryStairscase")]
    public class FactoryStairscase : Factory
    {
        public GameObject staircase;
        public GameObject staircaseHole;
        
        public GameObject stairFlat;
        public GameObject stairFlatHole;
        public GameObject stairFaltShoot;
        public GameObject stairFlatLaser;
        
        public GameObject bulletPrefab;
        public GameObject laserPrefab;
        public GameObject dustyPrefab;

        public List<ViewBlockPattern> neutralPatterns;
        public List<ViewBlockPattern> easyPatterns;
        public List<ViewBlockPattern> hardPatterns;

        /// <summary>
        /// Returns this so the call can be chained.
        /// </summary>
        public FactoryStairscase Init()
        {
            var pool = Toolbox.Get<ProcessingGoPool>();
            PoolStash stash = pool.pools[(int) Pool.Entities];
            stash.PopulateWith(staircase, 15, 15, 1);
            stash.PopulateWith(staircaseHole, 15, 15, 1);
            stash.PopulateWith(stairFlat, 15, 15, 1);
            stash.PopulateWith(stairFlatHole, 15, 15, 1);
            stash.PopulateWith(stairFaltShoot, 15, 15, 1);
            stash.PopulateWith(bulletPrefab, 15, 15, 1);
            stash.PopulateWith(stairFlatLaser, 15, 15, 1);
            stash.PopulateWith(laserPrefab, 15, 15, 1);
            stash.PopulateWith(dustyPrefab, 15, 15, 1);

            return this;
        }

        public Transform Spawn(StairType type)
        {
            // A type that no case matches leaves this null, and null is returned.
            Transform stair = null;
            switch (type)
            {
                case StairType.STAIR:
                    stair = this.Populate(Pool.Entities, staircase);
                    break;
                case StairType.STAIR_HOLE:
                    stair = this.Populate(Pool.Entities, staircaseHole);
                    break;
                case StairType.FLAT:
                    stair = this.Populate(Pool.Entities, stairFlat);
                    break;
                case StairType.FLAT_HOLE:
                    stair = this.Populate(Pool.Entities, stairFlatHole);
                    break;
                case StairType.FLAT_SHOOT:
                    stair = this.Populate(Pool.Entities, stairFaltShoot);
                    break;
                case StairType.FLAT_LASER:
                    stair = this.Populate(Pool.Entities, stairFlatLaser);
                    break;
            }
            return stair;
        }

        /// <summary>
        /// Neutral is rolled first at a fixed chance; otherwise hard is rolled at hardChanceFactor
        /// × score, clamped to 1. At score 400 with the defaults that is 0.0005 × 400 = 0.2, giving
        /// overall chances of 10% neutral, 18% hard and 72% easy.
        /// </summary>
        public ViewBlockPattern RandomPattern(int score)
        {
            DataGameSettings settings = Toolbox.Get<DataGameSettings>();
            
            // Calculate chance for Neutral pattern
            if (IsInRange(settings.neutralChance))
            {
                // Each list must hold at least one pattern; with zero entries Range(0, 0) yields 0
                // and the index is out of range.
                return neutralPatterns[UnityEngine.Random.Range(0, neutralPatterns.Count)];
            }

            // Calculate chance for Easy or Hard pattern
            if (IsInRange(settings.hardChanceFactor * score))
            {
                return hardPatterns[UnityEngine.Random.Range(0, hardPatterns.Count)];
            }

            return easyPatterns[UnityEngine.Random.Range(0, easyPatterns.Count)];
        }

        /// <summary>
        /// Clamps the chance to 0..1 and rolls once. A chance of 1 always passes, because the float
        /// roll never exceeds 1.
        /// </summary>
        public bool IsInRange(float chance)
        {
            if (chance < 0)
            {
                chance = 0;
            }

            if (chance > 1)
            {
                chance = 1;
            }

            return UnityEngine.Random.Range(0f, 1f) <= chance;
        }
    }
}
