/*
 * Where and how a shooting stair fires: a local spawn point, a force direction and speed, and one
 * shot per delay.
 */
using System;
using Homebrew;
using UnityEngine;

namespace Cellar
{
    [Serializable]
    public class DataStairShoot : IData, IComponent
    {
        public Vector3 spawnPoint;

        public Vector3 direction = Vector3.back;
        public float speed = 100f;
        /// <summary>
        /// One zero entry by default, which gives a single shot fired immediately.
        /// </summary>
        public float[] delays = new float[1];

        public void Dispose()
        {
        }
    }
}
