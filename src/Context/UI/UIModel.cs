/*
 * Shared UI state. It keeps the open views in opening order, closed views cached with a destroy
 * time, and the names to reopen after a full-screen view closes. It also keeps per-layer canvas
 * templates, kept show parameters and 3D actor cameras. Commands change these collections
 * directly. Tick forwards the frame delta to each active view. It then checks only the names
 * queued in NextCheckDestroyedCachedUIViews and destroys cached views whose time has passed.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 每帧刷新界面的信号
    /// </summary>
    public class TickSignal : Signal<float>
    {
    }

    /// <summary>
    /// 界面所在的层：每层一个 Canvas 模板
    /// </summary>
    public enum SortingLayerType
    {
        /// <summary>
        /// Each name is also used as the Unity sorting layer name of its canvas template.
        /// </summary>
        Main,
        PopUp,
        PopUp2,
        PopUp3,
        Top,
        /// <summary>
        /// Upper bound checked by GetCanvas; new layers must go before it.
        /// </summary>
        Count,
    }

    /// <summary>
    /// 一个已加载的界面
    /// </summary>
    public class UILoadState
    {
        public UIView UIView;
        public AbstractResourceLoader UIResourceLoader;
    }

    /// <summary>
    /// 界面的状态：打开的界面、缓存的界面、各层的画布
    /// </summary>
    public class UIModel : Singleton<UIModel>
    {
        public class CachedUIView
        {
            public UILoadState UILoadState;
            /// <summary>
            /// Compared with SystemTimeManager's run time in seconds; the view is destroyed once
            /// this is not greater than the current time.
            /// </summary>
            public long DestroyTimeInSeconds;
        }

        public GameObject UICanvasGo { get; set; }

        /// <summary>
        /// The newest open is last, because OpenUICommand removes and re-adds a view it shows
        /// again.
        /// </summary>
        public readonly List<UILoadState> ActiveUIViews = new List<UILoadState>();

        public readonly Dictionary<UIDefine.Name, CachedUIView> CachedUIViewDict = new Dictionary<UIDefine.Name, CachedUIView>();

        /// <summary>
        /// Only names in this queue are checked for expiry; Tick drops names that are no longer in
        /// the cache.
        /// </summary>
        public readonly List<UIDefine.Name> NextCheckDestroyedCachedUIViews = new List<UIDefine.Name>();

        /// <summary>
        /// 被全屏界面盖住、关闭后要重新打开的界面
        /// </summary>
        public readonly List<UIDefine.Name> FormerUIViews = new List<UIDefine.Name>();

        private readonly Dictionary<UIDefine.Name, UIView.ShowParam> _stateKeepParams = new Dictionary<UIDefine.Name, UIView.ShowParam>();

        private readonly Dictionary<SortingLayerType, Canvas> _canvases = new Dictionary<SortingLayerType, Canvas>();

        private readonly Dictionary<UIDefine.Name, Camera> _ui3DActorCameras = new Dictionary<UIDefine.Name, Camera>();

        private UIConfig _uiConfig;

        /// <summary>
        /// 屏蔽点击（等待时）
        /// </summary>
        public bool UIBlockRaycastShow { get; set; }

        /// <summary>
        /// 显示等待服务器回复
        /// </summary>
        public bool IsShowWaitServerResponse { get; set; }

        public float OpenUIStartTime { get; set; }

        public UIConfig UIConfig
        {
            // Loaded on first access; that load also fills UIDefine.NameDefineDict.
            get { return _uiConfig ?? (_uiConfig = UIConfig.Load()); }
        }

        public UIView GetActiveUIView(UIDefine.Name uiName)
        {
            // Entries with a null view are skipped, and the first match wins.
            var loadState = ActiveUIViews.Find(item => null != item.UIView && item.UIView.UIName == uiName);
            return null == loadState ? null : loadState.UIView;
        }

        public bool IsUIActive(UIDefine.Name uiName)
        {
            return null != GetActiveUIView(uiName);
        }

        /// <summary>
        /// 层的画布模板：UICanvasGo 下未激活的节点
        /// </summary>
        public Canvas GetCanvas(SortingLayerType sortingLayerType)
        {
            // Returns null for an out-of-range layer or when UICanvasGo is not set yet.
            if (sortingLayerType < 0 || sortingLayerType >= SortingLayerType.Count || null == UICanvasGo)
            {
                return null;
            }

            Canvas canvas;
            // The canvas is rebuilt when it was never made or its object was destroyed, since
            // Unity's null check is true for destroyed objects.
            if (!_canvases.TryGetValue(sortingLayerType, out canvas) || null == canvas)
            {
                var go = new GameObject(sortingLayerType.ToString());
                go.AddComponent<RectTransform>();
                // The node stays inactive; it acts as a template that OpenUICommand clones for
                // each view.
                go.SetActive(false);
                go.transform.SetParent(UICanvasGo.transform, false);
                canvas = go.AddComponent<Canvas>();
                canvas.overrideSorting = true;
                canvas.sortingLayerName = sortingLayerType.ToString();
                _canvases[sortingLayerType] = canvas;
            }
            return canvas;
        }

        public UIView.ShowParam GetStateKeepParam(UIDefine.Name uiName)
        {
            UIView.ShowParam param;
            // One object is created per name and stored, so every later call returns the same
            // instance and changes to it persist.
            if (!_stateKeepParams.TryGetValue(uiName, out param))
            {
                param = new UIView.ShowParam(null);
                _stateKeepParams.Add(uiName, param);
            }
            return param;
        }

        public Camera GetUI3DActorCamera(UIDefine.Name uiName)
        {
            Camera camera;
            _ui3DActorCameras.TryGetValue(uiName, out camera);
            return camera;
        }

        public void RemoveUI3DActorCamera(UIDefine.Name uiName)
        {
            Camera camera;
            if (_ui3DActorCameras.TryGetValue(uiName, out camera))
            {
                _ui3DActorCameras.Remove(uiName);
                // The camera's whole GameObject is destroyed, not just the component.
                if (null != camera)
                {
                    UnityEngine.Object.Destroy(camera.gameObject);
                }
            }
        }

        public void Tick(float deltaTimeInSecond)
        {
            // A copy is iterated so that handlers that open or close views do not change the list
            // mid-loop; hidden-but-active views still tick.
            foreach (var loadState in ActiveUIViews.ToArray())
            {
                if (null != loadState.UIView && loadState.UIView.IsActive)
                {
                    loadState.UIView.OnTickSignal.Dispatch(deltaTimeInSecond);
                }
            }

            var now = ManagerMediator.SystemTimeManager.GetCurrentRunTimeBySeconds();
            foreach (var uiName in NextCheckDestroyedCachedUIViews.ToArray())
            {
                CachedUIView cachedUIView;
                if (!CachedUIViewDict.TryGetValue(uiName, out cachedUIView))
                {
                    NextCheckDestroyedCachedUIViews.Remove(uiName);
                    continue;
                }
                // With a destroy time of 100, a view is kept at 99 and destroyed at 100.
                if (cachedUIView.DestroyTimeInSeconds > now)
                {
                    continue;
                }

                // The entry leaves both the queue and the cache before DestroyUI runs, so nothing
                // can reuse a destroyed view.
                NextCheckDestroyedCachedUIViews.Remove(uiName);
                CachedUIViewDict.Remove(uiName);
                cachedUIView.UILoadState.UIView.DestroyUI();
            }
        }
    }
}
