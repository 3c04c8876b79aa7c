/*
 * An ordered list of stair types that forms one pattern of the course.
 */
using System;
using System.Collections.Generic;

namespace Cellar
{
    [Serializable]
    public class ViewBlockPattern
    {
        public List<StairType> blocks;
    }
}
