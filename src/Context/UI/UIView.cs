/*
 * Base MonoBehaviour for a game UI window: it holds the window's load state, config entry, name
 * and hosting canvas, and drives its show/hide cycle. StartView runs once after injection, indexes
 * the child TweenGroups by type and runs the init hooks; each later Show re-runs those hooks,
 * re-sorts pop-up canvases above other active views, plays show tweens and schedules an optional
 * auto-close. Hide stops ticking, runs OnHide, plays reverse hide tweens through a delayed task
 * and then deactivates the canvas, while RecycleUIView immediately registers the view in the
 * UIModel cache. Show and Hide share one named task group, "<UIName>DelayClose", so each cancels
 * the other's pending delayed work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using DG.Tweening.Core;
using com.bribevex.Common;
using com.bribevex.Context.Game;
using com.bribevex.Context.Game.GuangBo;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TweenGroup = com.bribevex.SDK.TweenGroup;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI的资源都在prefab中定义，在Inspector中设定
    /// </summary>
    public class UIView : UIViewBase, IAutoInjectUI
    {
        #region 成员变量

        /// <summary>
        /// Holds the resource loader for this view; DestroyUI releases it and RecycleUIView stores
        /// the whole state in the cache entry.
        /// </summary>
        public UILoadState UILoadState { get; set; }

        /// <summary>
        /// 打开UI的配置信息
        /// </summary>
        public UIConfig.UIData UIData { get; set; }

        /// <summary>
        /// UI名称
        /// </summary>
        public UIDefine.Name UIName { get; set; }

        /// <summary>
        /// Set true by Show and false by Hide, both right away and again in the hide completion
        /// callback.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Dispatched by OnClick with the EventTriggerListener found on the clicked object.
        /// </summary>
        public readonly ClickSignal OnClickSignal = new ClickSignal();

        /// <summary>
        /// InitAfterShow rebinds this signal to UpdateView and Hide removes every listener, so
        /// per-frame updates run only while the view is shown.
        /// </summary>
        public readonly TickSignal OnTickSignal = new TickSignal();

        public SortingLayerType SortingLayerType { get; set; }

        private Canvas _canvas;

        /// <summary>
        /// Released together with the UI loader in DestroyUI.
        /// </summary>
        private RInstancePrefabLoader _currencyTiaoLoader;

        /// <summary>
        /// 当前UI关联的canvas
        /// </summary>
        public Canvas Canvas
        {
            get { return _canvas; }
            set
            {
                // The value must be non-null because its transform is read next; DestroyUI clears
                // the field directly and so does not reparent anything.
                _canvas = value;
                // The view always lives under its canvas, which is why destroying the canvas in
                // DestroyUI also removes the view.
                Transform.SetParentSilent(_canvas.transform, false);
            }
        }

        public Transform Transform => transform;

        public bool IsBlocksRaycasts
        {
            // Both accessors go through the CanvasGroup given by TouchComponent on this object.
            get { return GameObjectHelper.TouchComponent<CanvasGroup>(gameObject).blocksRaycasts; }
            set { GameObjectHelper.TouchComponent<CanvasGroup>(gameObject).blocksRaycasts = value; }
        }

        public bool IsVisible
        {
            // Write-only; it changes alpha only, leaving raycast blocking and active state
            // untouched.
            set { GameObjectHelper.TouchComponent<CanvasGroup>(gameObject).alpha = value ? 1.0f : 0.0f; }
        }

        /// <summary>
        /// 可能会得不到正确的结果。因为可能还未开始StartView()
        /// </summary>
        public RectTransform RectTransform => _rectTransform ?? (_rectTransform = GetComponent<RectTransform>());

        /// <summary>
        /// 当前Show的参数
        /// </summary>
        public ShowParam ShowParams { get; private set; }

        /// <summary>
        /// Copied from Show's isBackOpen argument on every Show.
        /// </summary>
        public bool IsBackOpen { get; private set; }

        /// <summary>
        /// Returns false for the listed message boxes and Idiom dialogs, defers to the activity's
        /// IsActivityBackOpen flag for IdiomActivity, and returns true for every other name.
        /// </summary>
        public static bool CanBackOpenTo(UIDefine.Name uiName)
        {
            switch (uiName)
            {
                case UIDefine.Name.IdiomFillInTheBlankSuccess:
                case UIDefine.Name.IdiomGetTiShi:
                case UIDefine.Name.IdiomTiaoZhan:
                case UIDefine.Name.IdiomTiaoZhanMain:
                case UIDefine.Name.MessageBox:
                case UIDefine.Name.MessageBox1:
                case UIDefine.Name.MessageBox2:
                case UIDefine.Name.MessageBox3:
                case UIDefine.Name.MessageTextBox:
                case UIDefine.Name.MessageBoxBuy:
                case UIDefine.Name.MessageBoxConnection:
                {
                    return false;
                }
                case UIDefine.Name.IdiomActivity:
                {
                    return IdiomModel.Instance.IdiomActivity.IsActivityBackOpen;
                }
                default:
                    return true;
            }
        }

        /// <summary>
        /// Filled on the first Show that plays tweens, including inactive children, and reused
        /// afterwards without rescanning.
        /// </summary>
        [NonSerialized] private UIShowTween[] _uiShowTweens;

        /// <summary>
        /// Filled on the first Hide and reused afterwards; only element 0 sets the hide duration.
        /// </summary>
        [NonSerialized] private UIHideTween[] _uiHideTweens;

        /// <summary>
        /// Indexed by the int value of UIActorGroupType with UIActorGroupType.Count slots; a slot
        /// stays null until a group of that type is found.
        /// </summary>
        [NonSerialized] public List<UIActorGroupList> UIActorGroups;

        [Serializable]
        public class UIActorGroupList
        {
            public List<TweenGroup> UIActorGroups = new List<TweenGroup>();

            public void Clear()
            {
                UIActorGroups.Clear();
            }
        }

        private RectTransform _rectTransform;

        #endregion

        /// <summary>
        /// Set in StartView; Show re-runs InitAfterShow and AfterInitAfterShow only once this is
        /// true, so the first pass of the hooks comes from StartView.
        /// </summary>
        private bool _isViewStartedEver;

        /// <summary>
        /// Read from UIModel on each access, keyed by UIName.
        /// </summary>
        public ShowParam StateKeepParam
        {
            get { return UIModel.Instance.GetStateKeepParam(UIName); }
        }

        #region 新手引导

        public IUIDynamicEffectController BeginnerGuideView { get; set; }

        #endregion

        #region 角色

        protected IActorController ActorController;

        /// <summary>
        /// 容易导致大场景无法加载显示
        /// </summary>
        protected virtual RawImage GetActorShow()
        {
            // Logs when an actor controller exists but a subclass has not supplied the RawImage;
            // the base returns null, so InitUIActor, HideActor and ShowUI3DActorAsync skip their
            // image work.
            if (ActorController != null && !(ActorController is SceneTankActorController))
            {
                LogManager.LogError("需要重写RawImage GetActorShow()");
            }

            return null;
        }

        public virtual string GetLightPath()
        {
            return PathUtils.UI3DLightResourcePath;
        }

        public RenderTexture UI3DRenderTexture
        {
            get
            {
                // Null when UIModel has no UI 3D camera registered for this UIName.
                var camera = UIModel.Instance.GetUI3DActorCamera(UIName);
                return null != camera ? camera.targetTexture : null;
            }
        }

        /// <summary>
        /// In Show this only gates an extra timing log line.
        /// </summary>
        protected virtual bool IsShowCurrencyItems => true;

        #endregion

        /// <summary>
        ///  此方法会将属性注入
        ///  [PostConstruct] 注入的属性被调用
        /// </summary>
        [PostConstruct]
        public virtual void StartView()
        {
            // Called without an argument, so it rebuilds the whole group index from the child
            // TweenGroups.
            RefreshUIActorGroup();

            // The flag is set before the hooks run, so even if InitAfterShow throws, later Shows
            // still re-run the hooks.
            _isViewStartedEver = true;
            // Exceptions from the hooks are logged and swallowed, so one broken view does not stop
            // the caller.
            try
            {
                LogManager.Instance.StartWatch(LogManager.StopWatchType.UI);

                InitAfterShow();

                AfterInitAfterShow();
                LogManager.Instance.PrintWatch(LogManager.StopWatchType.UI, $"InitAfterShow:{UIName}");
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// 命令Show和Hide都不再播放，UIView必须销毁(重新打开)
        /// 但是频繁打开又销毁为了性能考虑提升了资源回收的条件
        /// </summary>
        public void DestroyUI()
        {
            // Resetting the extra cache time undoes the 30 seconds that each Show adds.
            UIData.ExtraCacheTime = 0;
            AbstractResourceLoader.Release(ref _currencyTiaoLoader);
            AbstractResourceLoader.Release(ref UILoadState.UIResourceLoader);
            // Destroying the canvas immediately also destroys the view, which is parented under it
            // by the Canvas setter.
            if (null != _canvas)
            {
                GameObjectHelper.DestroyImmediate(_canvas.gameObject);
                _canvas = null;
            }
        }

        /// <summary>
        /// 缓存
        /// </summary>
        public void RecycleUIView()
        {
            // Scene loading views are never put into the cache.
            if (UIDefine.Name.SceneLoading == UIName) //跳过：场景没有回收
            {
                return;
            }

            // Guards the Dictionary.Add below, which would throw on a duplicate name.
            if (UIModel.Instance.CachedUIViewDict.ContainsKey(UIName))
            {
                LogManager.LogError("不能回收已经缓存的UI", UIName);
                return;
            }

            // Expiry is the current run time plus the CacheType value in seconds plus
            // ExtraCacheTime; for example, a run time of 1000, a CacheType worth 60 and three
            // Shows (90 extra) give 1150.
            UIModel.CachedUIView cachedUIView = new UIModel.CachedUIView()
            {
                UILoadState = UILoadState,
                DestroyTimeInSeconds = ManagerMediator.SystemTimeManager.GetCurrentRunTimeBySeconds()
                                       + (long) UIData.CacheType + UIData.ExtraCacheTime,
            };
            UIModel.Instance.CachedUIViewDict.Add(UIName, cachedUIView);

            // Views using the default CacheType are queued once for the next destroy check; the
            // Contains test keeps the queue free of duplicates.
            if (UIData.CacheType == default(UIDefine.CacheType)
                && !UIModel.Instance.NextCheckDestroyedCachedUIViews.Contains(UIName))
            {
                UIModel.Instance.NextCheckDestroyedCachedUIViews.Add(UIName);
            }
        }

        #region 显示隐藏

        private void RefreshSortingLayerType()
        {
            // Parses the current canvas layer name into the enum, falling back to the invalid
            // value when the name does not match.
            SortingLayerType nowSortingLayerType = Canvas.sortingLayerName.ToEnum(TypeUtils.GetEnumInvalid<SortingLayerType>());
            SortingLayerType findSortingLayerType = nowSortingLayerType;
            // Only pop-ups on a valid layer are re-sorted, and only when at least one other view
            // is active.
            if (UIDefine.OpenType.PopUp != UIData.Type
                || findSortingLayerType < 0 || findSortingLayerType >= SortingLayerType.Count
                || UIModel.Instance.ActiveUIViews.Count <= 1)
            {
                return;
            }
            // Takes the first earlier view, scanning backward, whose layer has a defined
            // successor; for example, a view found on layer N moves this pop-up to N+1.
            for (int i = UIModel.Instance.ActiveUIViews.Count - 2; i >= 0; --i)//打开新界面时 UIModel.Instance.ActiveUIViews此时还没更新 所以-2
            {
                var item = UIModel.Instance.ActiveUIViews[i];
                if (null == item || null == item.UIView || null == item.UIView.Canvas)
                {
                    continue;
                }

                var topUiSortingLayer = item.UIView.Canvas.sortingLayerName.ToEnum(TypeUtils.GetEnumInvalid<SortingLayerType>());
                if (TypeUtils.IsEnumDefined(topUiSortingLayer))
                {
                    if (TypeUtils.IsEnumDefined(topUiSortingLayer + 1) && topUiSortingLayer >= 0 &&
                        topUiSortingLayer < SortingLayerType.Count)
                    {
                        //如果任何活动界面已经处于最上层了的话，通过canvasScaler不会出现被顶替的问题
                        //假如激活界面不是处于顶层的话，需要重新设置SortingLayer
                        findSortingLayerType = topUiSortingLayer + 1;
                        break;
                    }
                }
            }

            // When the layer is already correct, the existing canvas is kept and only the sorting
            // component is reset.
            if (findSortingLayerType == nowSortingLayerType)
            {
                GameObjectHelper.TouchComponent<AutoSetSortingLayerComponent>(gameObject).AutoReset();
                return;
            }

            // UIModel supplies a template canvas for the target layer, which is cloned as a
            // sibling of the current canvas.
            Canvas newCanvas = UIModel.Instance.GetCanvas(findSortingLayerType);
            if (null == newCanvas)
            {
                LogManager.LogError("找不到UI对应的Canvas");
                return;
            }

            var canvasObject = GameObjectHelper.Instantiate(
                newCanvas.gameObject,
                Canvas.transform.parent,
                null);
            if (null == canvasObject)
            {
                LogManager.LogError(UIName, "无法得到Canvas:", findSortingLayerType);
                return;
            }

            // The view is moved onto the clone before the old canvas is destroyed; otherwise it
            // would be destroyed with the old canvas as a child.
            Transform.SetParentSilent(canvasObject.transform, false);
            GameObjectHelper.Destroy(Canvas.gameObject);
            // Assigning through the setter records the new canvas and reparents the view under it
            // again.
            Canvas = canvasObject.GetComponent<Canvas>();
            GameObjectHelper.TouchComponent<AutoSetSortingLayerComponent>(gameObject).AutoReset();
        }

        /// <summary>
        /// Canvas must already be assigned, since sorting and activation both read it.
        /// </summary>
        public void Show(bool isPlayTween = true, object[] showParams = null, bool isBackOpen = false)
        {
            LogManager.Instance.StartWatch(LogManager.StopWatchType.UI);
            RefreshSortingLayerType();

            Canvas.gameObject.SetActiveSilent(true);
            gameObject.SetActiveSilent(true);

            IsBlocksRaycasts = true;

            IsActive = true;

            // Parameters are replaced on every Show, and a null array becomes an empty list.
            ShowParams = new ShowParam(showParams);
            IsBackOpen = isBackOpen;
            if (_isViewStartedEver)
            {
                //为了执行每次Show都需要调用的方法
                try
                {
                    InitAfterShow();
                    LogManager.Instance.PrintWatch(LogManager.StopWatchType.UI, $"UIView InitAfterShow {UIName}");
                    AfterInitAfterShow();
                    LogManager.Instance.PrintWatch(LogManager.StopWatchType.UI, $"UIView AfterInitAfterShow:{UIName}");

                    if (IsShowCurrencyItems)
                    {
                        LogManager.Instance.PrintWatch(LogManager.StopWatchType.UI, $"UIView ShowCurrencyItems {UIName}");
                    }
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            }

            if (isPlayTween)
            {
                // OnStop is cleared before each replay so callbacks left from an earlier run do
                // not fire.
                _uiShowTweens = _uiShowTweens ?? GetComponentsInChildren<UIShowTween>(true);
                if (null != _uiShowTweens)
                {
                    foreach (var item in _uiShowTweens)
                    {
                        item.OnStop = null;
                        item.PerformActing();
                    }
                }
            }

            // Cancels any pending close from an earlier Hide or auto-hide, so a reopened view is
            // not closed by a stale task.
            ManagerMediator.TaskQueueManager.StopGroup(StringUtils.LinkText(UIName.ToString(), "DelayClose"));
            // A positive AutoHideTime closes the view through CloseUISignal after that delay, in
            // the same cancellable group.
            if (UIData.AutoHideTime > 0)
            {
                ManagerMediator.TaskQueueManager.DelayAction(
                    () => { UISignalManager.Instance.CloseUISignal.Dispatch(UIName); },
                    UIData.AutoHideTime, StringUtils.LinkText(UIName.ToString(), "DelayClose"));
            }

            //灯光效果
            InitUIActor();
            LogManager.Instance.PrintWatch(LogManager.StopWatchType.UI, "show" + UIName);

            if (!ConfigManager.AppInfoConfig.IsNextVersion() && !IdiomModel.Instance.IsHaveADNoRed)
            {
                GuangBoModel.Instance.PlayGuangBo();
            }

            // Each Show adds 30 seconds to the cache lifetime that RecycleUIView later computes,
            // so views opened often stay cached longer.
            UIData.ExtraCacheTime += 30L;
            // Clears UIModel's pending-open bookkeeping now that the view is shown.
            UIModel.Instance.OpenUIStartTime = -1;
            UIModel.Instance.IsShowWaitServerResponse = false;
        }

        /// <summary>
        /// 在第一次Show之后，或者每次Show之后被执行的函数
        /// </summary>
        protected virtual void InitAfterShow()
        {
            //监听Tick
            OnTickSignal.RemoveAllListeners();
            // Clearing first keeps repeated Shows from registering UpdateView more than once.
            OnTickSignal.AddListener(UpdateView);
        }

        /// <summary>
        /// Hook that runs right after InitAfterShow, inside the same try block, on every pass.
        /// </summary>
        protected virtual void AfterInitAfterShow()
        {
        }

        /// <summary>
        /// 类似于Update，每帧都刷新
        /// </summary>
        protected virtual void UpdateView(float deltaTimeInSecond)
        {
        }

        /// <summary>
        /// completeAction runs only from the delayed completion callback, after the canvas is
        /// deactivated.
        /// </summary>
        public void Hide(bool isPlayTween = true, UnityEngine.Events.UnityAction completeAction = null)
        {
            // Ticks stop first, so UpdateView no longer runs during the hide animation.
            OnTickSignal.RemoveAllListeners();

            //此时方法名先调用，播放动画在后
            OnHide();

            // Stops only the Default actor group, because the parameter is left at its default.
            StopPerformUIActorGroup();
            // Input is blocked right away, while the hide tweens are still visible.
            IsBlocksRaycasts = false;

            _uiHideTweens = _uiHideTweens ?? GetComponentsInChildren<UIHideTween>(true);
            // The delay comes from the first hide tween alone, clamped to zero or more; for
            // example, tweens of 0.3s and 0.5s give 0.3s, and no tweens or isPlayTween false give
            // 0.
            float endCompleteTime = isPlayTween && _uiHideTweens != null && _uiHideTweens.Length > 0
                ? Math.Max(0.0f, _uiHideTweens[0].TotalTime)
                : 0.0f;

            ManagerMediator.TaskQueueManager.StopGroup(StringUtils.LinkText(UIName.ToString(), "DelayClose"));
            // The first callback plays every hide tween in reverse and the second deactivates the
            // canvas, runs completeAction and clears IsActive; both sit in the DelayClose group,
            // so a following Show cancels them through StopGroup.
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                if (!isPlayTween || _uiHideTweens == null || _uiHideTweens.Length == 0)
                {
                    return;
                }

                for (int i = 0; i < _uiHideTweens.Length; ++i)
                {
                    _uiHideTweens[i].PerformReverseActing();
                }
            }, () =>
            {
                Canvas.gameObject.SetActiveSilent(false);
                completeAction?.Invoke();

                IsActive = false; //设定IsActive = false会重置本地数据
            }, endCompleteTime, StringUtils.LinkText(UIName.ToString(), "DelayClose"));
            // Cleared synchronously as well, so code running before the delayed callback already
            // sees the view as inactive.
            IsActive = false; //设定IsActive = false会重置本地数据

            // The view enters the cache at once, before its hide tweens finish.
            RecycleUIView();
        }

        /// <summary>
        /// 当界面消失的时候执行的函数
        /// 和OnHide最大区别是：OnHide还在界面可视的时候执行，
        /// 所以不能把界面清理的代码放到这里，如果需要的话，请使用Hide的回调函数
        /// </summary>
        protected virtual void OnHide()
        {
            // Runs while the view is still visible: it destroys the 3D actor, removes the camera
            // and removes an active beginner guide effect.
            HideActor();
            //销毁UI上的摄像头
            UIModel.Instance.RemoveUI3DActorCamera(UIName);
            // The guide effect is destroyed only while active, but the reference is cleared either
            // way.
            if (BeginnerGuideView != null && BeginnerGuideView.Active)
            {
                ManagerMediator.UIDynamicEffectManager.Destroy(BeginnerGuideView);
            }

            BeginnerGuideView = null;
        }

        /// <summary>
        /// 刷新界面上的动效组件
        /// </summary>
        /// <param name="newGroup"></param>
        public void RefreshUIActorGroup(TweenGroup newGroup = null)
        {
            // Lazily creates one null slot for each UIActorGroupType value.
            if (null == UIActorGroups)
            {
                UIActorGroups = new List<UIActorGroupList>();
                for (int i = 0; i < (int) UIActorGroupType.Count; ++i)
                {
                    UIActorGroups.Add(null);
                }
            }

            // Adding a single group appends to its type's list without clearing or rescanning
            // anything.
            if (null != newGroup)
            {
                // Types outside the slot range are logged and ignored.
                if ((int) newGroup.UiActorGroupType < 0 || (int) newGroup.UiActorGroupType >= UIActorGroups.Count)
                {
                    LogManager.LogError("The ui dynamic effect type is ", newGroup.UiActorGroupType,
                        ", gameObject is ", newGroup.name);
                    return;
                }

                //添加一个新组件
                if (null == UIActorGroups[(int) newGroup.UiActorGroupType])
                {
                    UIActorGroups[(int) newGroup.UiActorGroupType] = new UIActorGroupList();
                }

                UIActorGroups[(int) newGroup.UiActorGroupType].UIActorGroups.Add(newGroup);
                return;
            }

            // A full rebuild empties the existing lists, keeping the slots, and then rescans all
            // children including inactive ones.
            foreach (var item in UIActorGroups)
            {
                item?.Clear();
            }

            var tweenGroups = GetComponentsInChildren<TweenGroup>(true);
            if (null == tweenGroups)
            {
                return;
            }

            foreach (var item in tweenGroups)
            {
                if (null == item)
                {
                    continue;
                }

                if ((int) item.UiActorGroupType < 0 || (int) item.UiActorGroupType >= UIActorGroups.Count)
                {
                    LogManager.LogError("The ui dynamic effect type is ", item.UiActorGroupType,
                        ", gameObject is ", item.name);
                    continue;
                }

                if (null == UIActorGroups[(int) item.UiActorGroupType])
                {
                    UIActorGroups[(int) item.UiActorGroupType] = new UIActorGroupList();
                }

                UIActorGroups[(int) item.UiActorGroupType].UIActorGroups.Add(item);
            }
        }

        /// <summary>
        /// Plays every enabled group of the type, forward or reversed; a missing index or an empty
        /// slot does nothing.
        /// </summary>
        public void PerformUIActorGroup(UIActorGroupType uiActorGroupType = UIActorGroupType.Default,
            bool isReverse = false)
        {
            if (null == UIActorGroups
                || uiActorGroupType < 0 || (int) uiActorGroupType >= UIActorGroups.Count
                || null == UIActorGroups[(int) uiActorGroupType]
                || null == UIActorGroups[(int) uiActorGroupType].UIActorGroups)
            {
                return;
            }

            foreach (var item in UIActorGroups[(int) uiActorGroupType].UIActorGroups)
            {
                if (null == item || !item.enabled)
                {
                    continue;
                }

                item.Play(isReverse);
            }
        }

        /// <summary>
        /// Mirror of PerformUIActorGroup that stops, rather than plays, each enabled group.
        /// </summary>
        public void StopPerformUIActorGroup(UIActorGroupType uiActorGroupType = UIActorGroupType.Default)
        {
            if (null == UIActorGroups
                || uiActorGroupType < 0 || (int) uiActorGroupType >= UIActorGroups.Count
                || null == UIActorGroups[(int) uiActorGroupType]
                || null == UIActorGroups[(int) uiActorGroupType].UIActorGroups)
            {
                return;
            }

            foreach (var item in UIActorGroups[(int) uiActorGroupType].UIActorGroups)
            {
                if (null == item || !item.enabled)
                {
                    continue;
                }

                item.StopPlay();
            }
        }

        /// <summary>
        /// Returns the longest TimeInSeconds of the type's groups, counting disabled ones too; for
        /// example, 0.4 and 1.2 give 1.2, and an empty slot gives 0.
        /// </summary>
        public float GetUIActorGroupTime(UIActorGroupType uiActorGroupType = UIActorGroupType.Default)
        {
            if (null == UIActorGroups
                || uiActorGroupType < 0 || (int) uiActorGroupType >= UIActorGroups.Count
                || null == UIActorGroups[(int) uiActorGroupType]
                || null == UIActorGroups[(int) uiActorGroupType].UIActorGroups)
            {
                return 0;
            }

            float timeInSeconds = 0;
            foreach (var item in UIActorGroups[(int) uiActorGroupType].UIActorGroups)
            {
                if (null == item)
                {
                    continue;
                }

                timeInSeconds = Math.Max(timeInSeconds, item.TimeInSeconds);
            }

            return timeInSeconds;
        }

        #endregion

        public void OnClick(GameObject go, PointerEventData eventData)
        {
            // When the clicked object has no EventTriggerListener, GetComponent yields null and
            // null is dispatched.
            OnClickSignal.Dispatch(go.GetComponent<EventTriggerListener>());
        }

        #region 货币条

        protected virtual bool NeedShowCurrencyTiaoInUIView()
        {
            return true;
        }

        /// <summary>
        /// Points the subclass's RawImage at the UI camera's render texture, which is null when no
        /// camera is registered.
        /// </summary>
        public void InitUIActor()
        {
            RawImage rawImage = GetActorShow();
            if (null == rawImage)
            {
                return;
            }

            rawImage.gameObject.SetActiveSilent(true);
            rawImage.texture = UI3DRenderTexture;
        }

        /// <summary>
        /// Destroys the current actor, then clears and hides the RawImage and removes this UI's 3D
        /// camera.
        /// </summary>
        public void HideActor()
        {
            if (ActorController != null)
            {
                ManagerMediator.ActorObjectManager.DestroyObjectImmediately(ActorController);
                ActorController = null;
            }

            RawImage rawImage = GetActorShow();
            if (null == rawImage)
            {
                return;
            }

            rawImage.texture = null;
            rawImage.gameObject.SetActiveSilent(false);
            //销毁UI上的摄像头
            UIModel.Instance.RemoveUI3DActorCamera(UIName);
        }

        /// <summary>
        /// Coroutine that replaces any current actor with a model built from modelId, rendered by
        /// this UI's camera; the image is assigned and shown only after instantiation finishes.
        /// </summary>
        public IEnumerator ShowUI3DActorAsync(Transform transformData, int modelId)
        {
            if (ActorController != null)
            {
                ManagerMediator.ActorObjectManager.DestroyObjectImmediately(ActorController);
                ActorController = null;
            }

            var rawImage = GetActorShow();
            if (null == rawImage)
            {
                LogManager.LogError("没有找到RawImage");
                yield break;
            }

            ActorController = ManagerMediator.ActorObjectManager.CreateUI3DActor(modelId,
                UIModel.Instance.GetUI3DActorCamera(UIName),
                new TransformHelper.TransformData(transformData));
            yield return ActorController.InstantiateAsync(true, ManagerMediator.UIModelPreloadedPrefabPoolManager,
                PrefabPoolManager.PrefabPriority.High);

            rawImage.texture = UI3DRenderTexture;
            rawImage.gameObject.SetActiveSilent(true);
        }

        /// <summary>
        /// Same flow as the model-id overload, but the actor is built from a prefab resource path.
        /// </summary>
        public IEnumerator ShowUI3DActorAsync(Transform transformData, string prefabResourcePath)
        {
            if (ActorController != null)
            {
                ManagerMediator.ActorObjectManager.DestroyObjectImmediately(ActorController);
                ActorController = null;
            }

            var rawImage = GetActorShow();

            if (null == rawImage)
            {
                LogManager.LogError("没有找到RawImage");
                yield break;
            }

            ActorController = ManagerMediator.ActorObjectManager.CreateUI3DActor(prefabResourcePath,
                UIModel.Instance.GetUI3DActorCamera(UIName),
                new TransformHelper.TransformData(transformData));
            yield return ActorController.InstantiateAsync(true, ManagerMediator.UIModelPreloadedPrefabPoolManager,
                PrefabPoolManager.PrefabPriority.High);

            rawImage.texture = UI3DRenderTexture;
            rawImage.gameObject.SetActiveSilent(true);
        }

        #endregion

        #region 参数

        /// <summary>
        /// Index-based parameter bag built from the array passed to Show.
        /// </summary>
        public class ShowParam
        {
            private readonly List<object> _params;

            public ShowParam(object[] param)
            {
                if (null == param)
                {
                    _params = new List<object>();
                }
                else
                {
                    // ToList copies the array, so SetParam can grow the list without touching the
                    // caller's array.
                    _params = param.ToList();
                }
            }

            public bool IsTargetType<T>(int index)
            {
                // No bounds check here, so the index must be in range or the List indexer throws.
                return _params[index] is T;
            }

            /// <summary>
            /// Out-of-range indexes return defalutValue, while an in-range value of the wrong type
            /// throws on the cast; for example, GetParam&lt;int&gt;(2, 5) on two parameters returns
            /// 5.
            /// </summary>
            public T GetParam<T>(int index = 0, T defalutValue = default(T))
            {
                if (index >= 0 && index < _params.Count)
                {
                    return (T) _params[index];
                }

                return defalutValue;
            }

            public void SetParam<T>(int index, T value)
            {
                // Negative indexes are ignored.
                if (index < 0)
                {
                    return;
                }

                if (index < _params.Count)
                {
                    _params[index] = value;
                }
                else
                {
                    // Beyond the end, the list grows to index + 1 entries through Resize, which is
                    // given a factory that returns value.
                    _params.Resize(index + 1, () => value);
                }
            }
        }

        #endregion
    }
}
