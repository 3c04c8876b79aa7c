/*
 * Damage an attacking actor carries into a hit; it defaults to 1.
 */
using System;
using Homebrew;
using UnityEngine;

namespace Cellar
{
    [Serializable]
    public class DataAttack : IData, IComponent
    {
        public int attack = 1;

        public void Dispose()
        {
        }
    }
}
