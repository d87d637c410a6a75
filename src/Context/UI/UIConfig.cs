/*
 * Holds the per-UI configuration read from a JSON text asset in Resources. At load time it
 * registers each configured UI's view class and prefab in UIDefine.NameDefineDict. If the asset is
 * missing or does not parse, an empty config is returned after logging, and every GetUIData then
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面配置：每个界面的预制体路径、打开方式、所在层和缓存
    /// </summary>
    [Serializable]
    public class UIConfig : JsonData
    {
        [Serializable]
        public class UIData
        {
            public UIDefine.Name Name;
            public string PrefabPath;
            public UIDefine.OpenType Type;
            public SortingLayerType SortingLayerType;
            public UIDefine.CacheType CacheType;
            public float AutoHideTime;
            [NonSerialized] public long ExtraCacheTime;
        }

        public List<UIData> UIs = new List<UIData>();

        public UIData GetUIData(UIDefine.Name uiName)
        {
            // Linear search that returns the first entry with the name, or null when none matches.
            return UIs.Find(item => item.Name == uiName);
        }

        /// <summary>
        /// 读取配置；视图类是界面名加 UIView
        /// </summary>
        public static UIConfig Load()
        {
            var textAsset = Resources.Load<TextAsset>(PathUtils.GetPathWithoutExtension(PathUtils.UIConfigResourcePath));
            var config = null == textAsset ? null : JsonUtil.ImportFromJsonContent(textAsset.text, typeof(UIConfig)) as UIConfig;
            if (null == config)
            {
                LogManager.LogError("UIConfig not found");
                return new UIConfig();
            }

            // Views are matched by simple class name; grouping and taking the first keeps
            // ToDictionary from throwing when two UIView subclasses share a name.
            var viewTypes = typeof(UIView).Assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(UIView)))
                .GroupBy(type => type.Name).ToDictionary(group => group.Key, group => group.First());
            foreach (var uiData in config.UIs)
            {
                Type viewType;
                // For example, IdiomMain looks for a class named IdiomMainUIView; entries without
                // one are never registered, so OpenUICommand rejects them.
                if (!viewTypes.TryGetValue(uiData.Name + "UIView", out viewType))
                {
                    continue;
                }
                // The indexer overwrites, so loading again replaces earlier registrations instead
                // of throwing.
                UIDefine.NameDefineDict[uiData.Name] = new KeyValuePair<Type, GameObject>(viewType, Resources.Load<GameObject>(uiData.PrefabPath));
            }
            return config;
        }
    }
}
