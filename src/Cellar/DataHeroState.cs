/*
 * The hero's current state; DEATH makes BehaviorMoveHero stop moving it.
 */
using System;
using Homebrew;
using UnityEngine;

namespace Cellar
{
    [Serializable]
    public class DataHeroState : IData, IComponent
    {
        public HeroState state;

        public void Dispose()
        {
        }
    }
}
