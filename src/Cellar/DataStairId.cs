/*
 * Id of a stair block; the hero signals when this id changes ahead of it.
 */
using System;
using Homebrew;

namespace Cellar
{
    [Serializable]
    public class DataStairId : IData, IComponent
    {
        public int id;
        
        public void Dispose()
        {
        }
    }
}
