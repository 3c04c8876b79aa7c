/*
 * Lifetime value for an actor, defaulting to 10.
 */
using System;
using Homebrew;

namespace Cellar
{
    [Serializable]
    public class DataLifeTime : IData, IComponent
    {
        public float lifeTime = 10f;

        public void Dispose()
        {
        }
    }
}
