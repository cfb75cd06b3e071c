/*
 * Stores one JSON file per type in a UserData folder under Unity's persistent data path, named by
 * the type's simple name. It also keeps an in-memory cache of saved objects. Setup creates the
 * folder, so it must run before Save writes there. Load checks the cache first and falls back to
 * the file only when nothing of that type has been saved through this instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using Newtonsoft.Json;

namespace TaldeTec
{
    public class PersistenceService : SystemService
    {
        /// <summary>
        /// Holds the object passed to Save, keyed by type name. Types that share a simple name
        /// across namespaces share both the entry and the file.
        /// </summary>
        private readonly Dictionary<string, object> cache = new Dictionary<string, object>();
        private readonly string persistencePath = Path.Combine(Application.persistentDataPath, "UserData");

        public PersistenceService()
        {
        }

        public override void Setup()
        {
            base.Setup();
            // 创建持久化数据目录
            Directory.CreateDirectory(persistencePath);
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        public void Save<T>(T data) where T : new()
        {
            string jsonData = JsonConvert.SerializeObject(data);
            string path = $"{persistencePath}/{typeof(T).Name}.json";
            File.WriteAllText(path, jsonData);
            string key = typeof(T).Name;
            // Updated only after the write succeeds, so a write that throws leaves the cache
            // unchanged.
            cache[key] = data;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T Load<T>() where T : new()
        {
            string key = typeof(T).Name;
            if (cache.ContainsKey(key))
            {
                // For reference types this is the saved object itself, so later changes to it show
                // up in every load until the next Save.
                return (T)cache[key];
            }

            string path = $"{persistencePath}/{typeof(T).Name}.json";

            if (!File.Exists(path))
            {
                return new T(); // 如果文件不存在返回默认值
            }
            string jsonData = File.ReadAllText(path);

            if (string.IsNullOrEmpty(jsonData))
            {
                return new T(); // 如果文件内容为空返回默认值
            }
            // If deserialization throws, the error is logged and default(T) is returned, which is
            // null for reference types rather than a new T. Objects read from disk are not added
            // to the cache, so each such load rereads the file.
            T data = default;
            try
            {
                data = JsonConvert.DeserializeObject<T>(jsonData);
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }

            return data;
        }
    }
}
