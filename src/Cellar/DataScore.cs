/*
 * Holds a score as a plain integer.
 */
using System;
using Homebrew;

namespace Cellar
{
    [Serializable]
    public class DataScore : IData, IComponent
    {
        public int score;

        public void Dispose()
        {
        }
    }
}
