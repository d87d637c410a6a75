/*
 * Provides null-tolerant and change-only wrappers around common GameObject, Transform and UI
 * calls, and passes text and sprite setting on to the language manager and the sprite loader.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    public static class GameObjectHelper
    {
        /// <summary>
        /// Returns the existing component of type T, or adds one only when none exists, so repeated
        /// calls do not add extra copies.
        /// </summary>
        public static T TouchComponent<T>(GameObject go) where T : Component
        {
            var component = go.GetComponent<T>();
            return null != component ? component : go.AddComponent<T>();
        }

        /// <summary>
        /// 状态不同时才设置
        /// </summary>
        public static void SetActiveSilent(this GameObject go, bool active)
        {
            // Skipping the call when the state already matches avoids firing OnEnable or OnDisable
            // again; a null object is ignored.
            if (null != go && go.activeSelf != active)
            {
                go.SetActive(active);
            }
        }

        public static void SetText(this UnityEngine.UI.Text text, string content)
        {
            com.bribevex.Common.LanguageManager.SetText(text, content);
        }

        public static bool SetSprite(this UnityEngine.UI.Image image, string spriteName)
        {
            // Returns false when the image is null or the name is not in the sprite table, and
            // then the old sprite stays.
            return RSpriteLoader.SetSprite(image, spriteName);
        }

        /// <summary>
        /// 置灰：用灰色材质，取消时还原
        /// </summary>
        public static void MakeGrey(this UnityEngine.UI.Image image, bool grey)
        {
            // A null material makes the Image fall back to its default UI material, which removes
            // the grey.
            image.material = grey ? Resources.Load<Material>(com.bribevex.Common.PathUtils.GetPathWithoutExtension(com.bribevex.Common.PathUtils.UIGreyMaterialResourcePath)) : null;
        }

        public static void SetParentSilent(this Transform transform, Transform parent, bool worldPositionStays)
        {
            // Calls SetParent only when the parent actually changes.
            if (transform.parent != parent)
            {
                transform.SetParent(parent, worldPositionStays);
            }
        }

        public static GameObject Instantiate(GameObject original, Transform parent, string name)
        {
            // Passing false keeps the prefab's local transform values under the new parent instead
            // of keeping its world position.
            var go = Object.Instantiate(original, parent, false);
            // A null or empty name keeps Unity's default name with the "(Clone)" suffix.
            if (!string.IsNullOrEmpty(name))
            {
                go.name = name;
            }
            return go;
        }

        public static void Destroy(Object obj)
        {
            // Unity's overloaded null check also skips objects that were already destroyed.
            if (null != obj)
            {
                Object.Destroy(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (null != obj)
            {
                Object.DestroyImmediate(obj);
            }
        }
    }
}
