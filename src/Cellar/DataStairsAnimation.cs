/*
 * Timing for the stair appear animation: a start delay, a per-cube stagger and a tween length, in
 * seconds. isShowAppearing switches the animation on or off.
 */
using System;
using Homebrew;

namespace Cellar
{
    [Serializable]
    public class DataStairsAnimation : IData, IComponent
    {
        public bool isShowAppearing = true;
        
        public float appearingDelay = 0.4f;
        public float appearingStepDelay = 0.08f;
        public float appearingDuration = 0.45f;

        public void Dispose()
        {
            
        }
    }
}
