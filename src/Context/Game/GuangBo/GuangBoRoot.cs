/*
 * Sets up the GuangBo context and the model that shows downloaded text lines one at a time in a
 * top notice. PlayGuangBo downloads the contents once and caches them; ShowNext shows the entry at
 * the role's saved index, advances and saves that index, then schedules itself after ShowTime in
 * the GuangBo task group. StopGuangBo clears IsPlaying and cancels that group, which ends the
 * chain and hides the notice until PlayGuangBo runs again.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Context.Game.GuangBo
{
    public class GuangBoRoot : ContextRoot<GuangBoRoot, GuangBoContext>
    {
        private void Awake()
        {
            s_Instance = this;
            Context = new GuangBoContext(this);
        }
    }

    public class GuangBoStartSignal : Signal
    {
    }

    public class GuangBoContext : SignalMVCSContext<GuangBoStartSignal>
    {
        public GuangBoContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            MapBindings<GuangBoSignalManager, GuangBoModel, StartCommand>(Singleton<GuangBoSignalManager>.Instance, Singleton<GuangBoModel>.Instance);
        }
    }

    public class GuangBoSignalManager : Singleton<GuangBoSignalManager>
    {
    }

    /// <summary>
    /// 广播的内容：guangbo.json
    /// </summary>
    [System.Serializable]
    public class GuangBoInfo
    {
        public string[] Contents;
    }

    /// <summary>
    /// 广播：应用回到前台时播放，进入后台时停止；内容从服务器下载，从 RoleSetting.DefaultGuangBoInfoIndex 起轮流显示在顶部推送上
    /// </summary>
    public class GuangBoModel : Singleton<GuangBoModel>, IModelSingleton
    {
        /// <summary>
        /// Seconds each entry stays before the next one, used as the task delay.
        /// </summary>
        public const float ShowTime = 8f;

        public bool IsPlaying { get; private set; }

        private GuangBoInfo _info;
        private Context.UI.TopNoticeElementView _notice;

        public void Init()
        {
        }

        public void OnLoadData()
        {
        }

        public void Tick(float deltaTimeInSecond)
        {
        }

        public void PlayGuangBo()
        {
            // Keeps a second call from starting a parallel chain.
            if (IsPlaying)
            {
                return;
            }
            IsPlaying = true;
            if (null != _info)
            {
                ShowNext();
                return;
            }
            Singleton<CommonManager>.Instance.HttpManager.DownloadFile(PathUtils.GuangBoDownloadUrl, text =>
            {
                // This callback can arrive after StopGuangBo; ShowNext checks IsPlaying, so
                // nothing is shown then.
                _info = JsonUtility.FromJson<GuangBoInfo>(text);
                ShowNext();
            });
        }

        private void ShowNext()
        {
            if (!IsPlaying || null == _info.Contents || _info.Contents.Length == 0)
            {
                return;
            }
            // The notice is instantiated once under the UI canvas and then reused.
            if (null == _notice)
            {
                var parent = Singleton<Context.UI.UIModel>.Instance.UICanvasGo.transform;
                var go = Object.Instantiate(Resources.Load<GameObject>(PathUtils.TopNoticeResourcePath), parent, false);
                go.name = "TopNotice";
                _notice = SDK.UI.AutoInjectUI.TouchAutoInjectUI<Context.UI.TopNoticeElementView>(go);
            }
            var role = ManagerMediator.GameRecord.Role;
            // The modulo wraps a stored index past the end: index 7 with 3 entries shows entry 1.
            var index = role.DefaultGuangBoInfoIndex % _info.Contents.Length;
            _notice.InitUiInfo(_info.Contents[index]);
            SDK.GameObjectHelper.SetActiveSilent(_notice.gameObject, true);
            // Stores index + 1, which may equal Length; the next call's modulo wraps it. Saving
            // each time lets the rotation resume in a later session.
            role.DefaultGuangBoInfoIndex = index + 1;
            ManagerMediator.GameRecord.SaveRole();
            // The group name must match the one StopGroup cancels.
            ManagerMediator.TaskQueueManager.DelayAction(ShowNext, ShowTime, "GuangBo");
        }

        public void StopGuangBo()
        {
            IsPlaying = false;
            ManagerMediator.TaskQueueManager.StopGroup("GuangBo");
            if (null != _notice)
            {
                SDK.GameObjectHelper.SetActiveSilent(_notice.gameObject, false);
            }
        }
    }
}
