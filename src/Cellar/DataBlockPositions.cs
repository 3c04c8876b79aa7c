/*
 * Stair cubes and their start local positions, paired by index. Dispose clears both lists and
 * skips any list that is null.
 */
using System;
using System.Collections.Generic;
using Homebrew;
using UnityEngine;

namespace Cellar
{
    [Serializable]
    public class DataBlockPositions : IData, IComponent
    {
        public List<Transform> cubes;
        public List<Vector3> startPos;

        public void Dispose()
        {
            if (cubes != null)
                cubes.Clear();
            if (startPos != null)
                startPos.Clear();
        }
    }
}
