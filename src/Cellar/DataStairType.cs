/*
 * GrowType drives the hero's height changes, and StairType selects the stair's prefab, hole checks
 * and shooting behavior.
 */
using System;
using Homebrew;
using UnityEngine;

namespace Cellar
{
    [Serializable]
    public class DataStairType : IData, IComponent
    {
        public GrowType type;
        public StairType stairType;

        public void Dispose()
        {
        }
    }
}
