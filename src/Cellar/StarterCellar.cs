/*
 * Bootstraps the game. Setup registers the processing objects in the toolbox and initializes the
 * factories. PostSetup waits 0.8 s, runs the consent check and only then prepares the first game.
 * Pause and focus callbacks are forwarded to ProcessingFlurry and ProcessingAds when these exist,
 * and a PlayerPrefs key marks the first launch.
 */
using DG.Tweening;
using Homebrew;
using UnityEngine;

namespace Cellar
{
    public class StarterCellar : Starter
    {
        protected override void Setup()
        {
            Toolbox.Add<ProcessingFollowHero>();
            Toolbox.Add<ProcessingDataSaver>();
            Toolbox.Add<ProcessingDialogs>();

            Toolbox.Add<ProcessingGame>();
            Toolbox.Get<FactoryStairscase>().Init();
            Toolbox.Get<FactorySounds>().InitSounds();


            Toolbox.Add<ProcessingAudioEffects>();
            Toolbox.Add<ProcessingAds>();
            Toolbox.Add<ProcessingFlurry>();

            // IsFirstSession writes its key on its first call, so a second call in the same launch
            // would report false.
            Toolbox.Get<DataGameSession>().isFirstSession = IsFirstSession();
        }

        protected override void PostSetup()
        {
            Timer.Add(0.8f, () =>
            {
                var gdprProcessing = Toolbox.Get<ProcessingAds>();
                // No stairs are built until the consent check calls back.
                gdprProcessing.CheckGDPRAndInit(this, () =>
                {
                    var gameProcessing = Toolbox.Get<ProcessingGame>();
                    gameProcessing.PrepareGame();
                });
            });
        }

        void OnApplicationPause(bool pause)
        {
            var processing = Toolbox.Get<ProcessingFlurry>();
            if (processing == null)
                return;

            processing.OnApplicationPause(pause);
        }

        void OnApplicationFocus(bool focus)
        {
            var proc = Toolbox.Get<ProcessingAds>();
            if (proc == null)
                return;

            proc.OnApplicationFocus(focus);
        }

        /// <summary>
        /// Returns true only when the key is absent, and sets it so that every later launch returns
        /// false.
        /// </summary>
        bool IsFirstSession()
        {
            var key = "key_first_session";

            if (PlayerPrefs.HasKey(key))
                return false;

            PlayerPrefs.SetInt(key, 1);
            return true;
        }

        
    }
}
