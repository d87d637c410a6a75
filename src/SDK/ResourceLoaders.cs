/*
 * Loads assets from Resources. The sprite loader checks the name against the sprite table before
 * assigning it, and the Spine loader swaps a SkeletonGraphic's data. The prefab and generic
 * loaders load an asset, pass it to the callback and return a loader object that holds it. Every
 * loader here works synchronously: each callback runs before Load returns.
 */
using System;
using com.bribevex.Common;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 图片：Resources/Sprites 下以图片名命名；图片表中没有的名字不设置
    /// </summary>
    public static class RSpriteLoader
    {
        public static bool SetSprite(Image image, SpriteId spriteId, bool isSetNativeSize = false, Action<bool> onLoaded = null)
        {
            return SetSprite(image, spriteId.ToString(), isSetNativeSize, onLoaded);
        }

        public static bool SetSprite(Image image, string spriteName, bool isSetNativeSize = false, Action<bool> onLoaded = null)
        {
            // The table check comes first, so an unknown name reports false and leaves the current
            // sprite without loading anything.
            var isOk = null != image && TableTemplateSprite.IsExist(spriteName);
            if (isOk)
            {
                image.sprite = Resources.Load<Sprite>("Sprites/" + spriteName);
                if (isSetNativeSize)
                {
                    // Runs only after a successful assignment, so the image takes the new sprite's
                    // pixel size.
                    image.SetNativeSize();
                }
            }
            // The callback runs on both success and failure and gets the same result that is
            // returned.
            onLoaded?.Invoke(isOk);
            return isOk;
        }
    }

    public static class RSkeletonDataAssetLoader
    {
        public static void SetSkeletonDataAsset(SkeletonGraphic skeletonGraphic, string resourcePath)
        {
            if (null == skeletonGraphic)
            {
                return;
            }
            // Resources paths have no extension, so the extension is stripped first.
            skeletonGraphic.skeletonDataAsset = Resources.Load<SkeletonDataAsset>(PathUtils.GetPathWithoutExtension(resourcePath));
            // Passing true overwrites the existing skeleton state, so the new data takes effect.
            skeletonGraphic.Initialize(true);
        }
    }

    /// <summary>
    /// 资源加载器
    /// </summary>
    public abstract class AbstractResourceLoader
    {
        public Object Asset { get; set; }

        public static void Release<T>(ref T loader) where T : AbstractResourceLoader
        {
            // Only clears the caller's reference; the asset is not unloaded here.
            loader = null;
        }
    }

    /// <summary>
    /// 加载预制体并实例化到 parent 下
    /// </summary>
    public class RInstancePrefabLoader : AbstractResourceLoader
    {
        public static RInstancePrefabLoader Load(string resourcePath, bool isActive, Transform parent, Action<bool, Object> onLoaded, bool isAsync = true)
        {
            var loader = new RInstancePrefabLoader();
            var prefab = Resources.Load<GameObject>(PathUtils.GetPathWithoutExtension(resourcePath));
            // A missing prefab gives a null Asset and onLoaded(false, null).
            var go = null == prefab ? null : Object.Instantiate(prefab, parent, false);
            if (null != go)
            {
                // The active state is set after instantiation, so Awake has already run if the
                // prefab was saved active.
                go.SetActive(isActive);
            }
            loader.Asset = go;
            if (null != onLoaded)
            {
                onLoaded(null != go, go);
            }
            return loader;
        }
    }
}

namespace com.bribevex.SDK
{
    public class RMaterialLoader : AbstractResourceLoader
    {
    }

    /// <summary>
    /// 加载一个资源，交给回调
    /// </summary>
    public static class RSimpleResourceLoader<TLoader, TAsset> where TLoader : AbstractResourceLoader, new() where TAsset : Object
    {
        public static TLoader Load(string resourcePath, Action<bool, TAsset> onLoaded)
        {
            var loader = new TLoader();
            // A missing asset, or one of the wrong type, gives null and a false callback.
            var asset = Resources.Load<TAsset>(PathUtils.GetPathWithoutExtension(resourcePath));
            loader.Asset = asset;
            onLoaded?.Invoke(null != asset, asset);
            return loader;
        }
    }
}
