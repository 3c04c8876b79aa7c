/*
 * Holds a jump's duration and power as plain serialized numbers.
 */
using System;
using Homebrew;
using UnityEngine;

namespace Cellar
{
    [Serializable]
    public class DataJump : IData, IComponent
    {
        public float duration;
        public float jumpPower;

        public void Dispose()
        {
        }
    }
}
