/*
 * JsonData is an empty base that marks config and save classes. JsonUtil wraps JsonUtility, and an
 * import that throws is logged and returns null. SerializableDictionary copies its pairs into two
 * parallel lists before serialization and rebuilds itself from them afterwards, because the
 * serializer stores lists rather than dictionaries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Json 配置和存档数据的基类
    /// </summary>
    [Serializable]
    public class JsonData
    {
    }

    public static class JsonUtil
    {
        public static object ImportFromJsonContent(string jsonContent, Type type)
        {
            try
            {
                return JsonUtility.FromJson(jsonContent, type);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        public static string ToJson(object obj)
        {
            return JsonUtility.ToJson(obj);
        }
    }

    /// <summary>
    /// 可被 Unity 序列化的字典：序列化时保存为键和值两个列表
    /// </summary>
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, ISerializationCallbackReceiver
    {
        [SerializeField] private List<TKey> _keys = new List<TKey>();
        [SerializeField] private List<TValue> _values = new List<TValue>();

        public void OnBeforeSerialize()
        {
            _keys.Clear();
            _values.Clear();
            foreach (var pair in this)
            {
                _keys.Add(pair.Key);
                _values.Add(pair.Value);
            }
        }

        public void OnAfterDeserialize()
        {
            // Clear first so the loaded pairs replace any entries.
            Clear();
            // Pairs up to the shorter list; a repeated key keeps the later value.
            for (int i = 0; i < Math.Min(_keys.Count, _values.Count); i++)
            {
                this[_keys[i]] = _values[i];
            }
        }
    }
}
