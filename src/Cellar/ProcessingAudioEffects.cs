/*
 * Creates two pooled sound entities on awake, one with the start clip and one with the game-over
 * clip. It plays the first on start and on restart and the second on game over, and destroys both
 * on dispose.
 */
using Homebrew;
using UnityEngine;

namespace Cellar
{
    public class ProcessingAudioEffects : ProcessingBase, IAwake,
        IReceive<SignalStartGame>, IReceive<SignalRestartGame>, IReceive<SignalGameOver>
    {
        private EntitySound startGame;
        private EntitySound gameOver;

        public void OnAwake()
        {
            FactorySounds factory = Toolbox.Get<FactorySounds>();
            // FactorySounds assigns the clips one second after Populate, so a play signal before
            // then still finds the previous clip.
            startGame = factory.Populate(factory.gameStart);
            gameOver = factory.Populate(factory.gameOver);
        }

        public void HandleSignal(SignalStartGame arg)
        {
            startGame.signals.Send(new SignalPlaySound());
        }

        public void HandleSignal(SignalRestartGame arg)
        {
            startGame.signals.Send(new SignalPlaySound());
        }

        public void HandleSignal(SignalGameOver arg)
        {
            gameOver.signals.Send(new SignalPlaySound());
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            startGame.HandleDestroyGO();
            gameOver.HandleDestroyGO();
        }
    }
}
