/*
 * Lazy singleton bases: a plain class built with new() on first access, and a MonoBehaviour
 * version that reuses a component already in the scene or else creates its own persistent
 * GameObject.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 单例：第一次访问时创建
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T s_Instance;

        public static T Instance
        {
            get { return s_Instance ?? (s_Instance = new T()); }
        }
    }

    /// <summary>
    /// 常驻的 MonoBehaviour 单例：第一次访问时创建自己的 GameObject
    /// </summary>
    public class UnitySingletonPersistent<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T s_Instance;

        public static T Instance
        {
            get
            {
                // Unity's overloaded == also treats a destroyed component as null, so a destroyed
                // instance is looked up again or recreated.
                if (s_Instance == null)
                {
                    s_Instance = FindObjectOfType<T>();
                    if (s_Instance == null)
                    {
                        var go = new GameObject(typeof(T).Name);
                        // Only the self-created object survives scene loads; an instance found in
                        // the scene is not marked this way.
                        DontDestroyOnLoad(go);
                        s_Instance = go.AddComponent<T>();
                    }
                }
                return s_Instance;
            }
        }
    }
}
