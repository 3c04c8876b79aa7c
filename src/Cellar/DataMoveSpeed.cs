/*
 * Forward speed of the hero; BehaviorMoveHero multiplies it by the fixed delta on each tick.
 */
using System;
using Homebrew;
using UnityEngine;

namespace Cellar
{
    [Serializable]
    public class DataMoveSpeed : IData, IComponent
    {
        public float speed;

        public void Dispose()
        {    
        }
    }
}
