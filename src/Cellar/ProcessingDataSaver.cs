/*
 * Saves and loads data objects as JSON, one file per type, and keeps the last saved or loaded
 * object of each type in memory.
 */
using System;
using System.Collections.Generic;
using Homebrew;
using UnityEngine;
using System.IO;

namespace Cellar
{
    public class ProcessingDataSaver : ProcessingBase
    {
        public static readonly string GAME_DATA_FILE = Application.persistentDataPath + "/game_data_v1"; 

        private Dictionary<Type, object> cache = new Dictionary<Type, object>();

        public void Save<T>(T data) where T : IData
        {
            // FileMode.Create overwrites any earlier file. The cache is updated only after the
            // write succeeds.
            using (StreamWriter file = new StreamWriter(File.Open(PathFor(typeof(T)), FileMode.Create)))
            {
                file.Write(JsonUtility.ToJson(data));
            }

            cache[typeof(T)] = data;
        }

        public T Load<T>() where T : IData
        {
            // The cached object itself is returned, so changes made to it are seen by later Loads
            // without reading the file.
            if (cache.ContainsKey(typeof(T))) return (T) cache[typeof(T)];

            try
            {
                using (StreamReader file = File.OpenText(PathFor(typeof(T))))
                {
                    T data = JsonUtility.FromJson<T>(file.ReadToEnd());
                    cache[typeof(T)] = data;
                    return data;
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing file or bad JSON, gives default(T). Nothing is
                // cached, so the next Load tries the file again.
                return default(T);
            }
        }

        private string PathFor(Type t)
        {
            // For example, DataScore maps to the persistent data path plus
            // "/game_data_v1_DataScore".
            return GAME_DATA_FILE + "_" + t.Name;
        }
    }
}
