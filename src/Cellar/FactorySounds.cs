/*
 * Holds the sound prefab and the game's clips. InitSounds fills the Audio pool with the prefab,
 * and Populate takes one sound entity from that pool and assigns it a clip.
 */
using Homebrew;
using UnityEngine;

namespace Cellar
{
    [CreateAssetMenu(fileName = "FactorySounds", menuName = "Factories/FactorySounds")]
    public class FactorySounds : Factory 
    {
        public GameObject soundPrefab;
    
        public AudioClip uiClick;
        public AudioClip gameStart;
        public AudioClip gameOver;
        public AudioClip jump;
        public AudioClip hit;

        public void InitSounds()
        {
            var pool = Toolbox.Get<ProcessingGoPool>();
            PoolStash stash = pool.pools[(int)Pool.Audio];
            stash.PopulateWith(soundPrefab, 10, 10, 1);
        }

        public EntitySound Populate(AudioClip clip)
        {
            var go = this.Populate(Pool.Audio, soundPrefab);
            var sound = go.GetComponent<EntitySound>();
            
            // The clip and Init are applied one second later, so the returned sound has no new
            // clip until then.
            Timer.Add(1, ()=>
            {
                sound.clip = clip;
                sound.Init();
            });
            
            return sound;
        }
    }
}
