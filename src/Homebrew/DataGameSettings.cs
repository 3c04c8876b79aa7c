using UnityEngine;

namespace Homebrew
{
    [CreateAssetMenu(fileName = "DataGameSettings", menuName = "Data/DataGameSettings")]
    public class DataGameSettings : DataGame
    {
        /// <summary>
        /// Starting positions for the first block, the hero, the camera and the world UI, as
        /// serialized vectors.
        /// </summary>
        public Vector3 startBlockPosition = new Vector3(0f, 0.15f, -0.4f);
        public Vector3 startHeroPosition = new Vector3(0f, 2.25f, 0f);
        public Vector3 startCameraPosition = new Vector3(45.9f, 30.6f, 43.66775f);
        public Vector3 startWorldUIPosition = Vector3.zero;

        public float timeScaleStep = 0.1f;
        public float maxTimeScale = 1.8f;
        
        public float neutralChance = 0.1f;
        /// <summary>
        /// Hard-pattern chance per point of score. At 0.0005 it reaches 1 at score 2000, after
        /// which every non-neutral roll picks a hard pattern.
        /// </summary>
        public float hardChanceFactor = 0.0005f;

    }
} 
