/*
 * Joins the game to the red-packet SDK and holds a wheel pointer. The button view shows its
 * red-packet control only while RedPacketManager reports cash, and opens a packet on click. The
 * listener turns SDK callbacks into view signals for both the main and fill-in-the-blank screens,
 * and counts opened packets toward lottery draws. A packet opened by the wheel is handed to the
 * wheel's lottery signal, not shown by the SDK. ZhuanPanControl turns its transform toward a
 * target slot over a fixed time, then reports the slot.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// 红包按钮：红包 SDK 有现金时显示，点击打开红包
    /// </summary>
    public class RedPacketButtonElementView : UIElementView
    {
        [AutoUIInject("RedPacket/GetAD")]
        public EventTriggerListener GetAD;

        public RedPacketButtonElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
            // The click is ignored when no RedPacketManager instance exists.
            GetAD.OnClickDelegate = (go, data) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                if (null != RedPacketManager.Instance)
                {
                    RedPacketManager.Instance.OpenRedPacket();
                }
            };
        }

        public void Init()
        {
            Singleton<IdiomModel>.Instance.RedPacketInit();
        }

        public void Refresh(RedPacketButtonParameter parameter)
        {
            // A missing manager counts as no cash, so the control's parent is hidden.
            var isHaveRedCash = null != RedPacketManager.Instance && RedPacketManager.Instance.isHaveRedCash;
            GameObjectHelper.SetActiveSilent(GetAD.transform.parent.gameObject, isHaveRedCash);
            // The animation plays only when there is cash and the caller asked for it;
            // money-change refreshes never ask, while new-packet notices do.
            if (isHaveRedCash && parameter.IsCanPlayRedPacketAnimation)
            {
                GetAD.GetComponent<Animation>().Play();
            }
        }
    }

    /// <summary>
    /// 红包 SDK 的回报：金额变化时刷新界面；来了红包时提醒；打开的红包算手机碎片的抽奖次数，转盘开的红包由转盘停在红包上
    /// </summary>
    public class RedPacketListenerCustom : IRedPacketListener
    {
        public void OnPlayerMoneyChanged(float money)
        {
            // The money value goes to the main screen only; both screens are then asked to refresh
            // their buttons.
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainRedPacketMoneySignal.Dispatch(money);
            var parameter = new RedPacketButtonParameter() { IsRefreshButton = true };
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainUIRedPacketRefreshSignal.Dispatch(parameter);
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomFillInTheBlankUIRedPacketRefreshSignal.Dispatch(parameter);
        }

        public void OnShowRedPacket()
        {
            Singleton<IdiomModel>.Instance.PlayHongBaoLaiLe();
            var parameter = new RedPacketButtonParameter() { IsCanPlayRedPacketAnimation = true, IsRefreshButton = true };
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainUIRedPacketRefreshSignal.Dispatch(parameter);
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomFillInTheBlankUIRedPacketRefreshSignal.Dispatch(parameter);
        }

        public void OnOpenRedPacket(float money, float total)
        {
            // Every opened packet raises the activity's open count and draw counts and is saved,
            // whether or not the wheel opened it.
            var activityModel = Singleton<Activity.ActivityModel>.Instance;
            activityModel.OpenRedPacketCount++;
            activityModel.SetChouJiangNums();
            activityModel.SaveData();
            var model = Singleton<IdiomModel>.Instance;
            // A packet opened by the wheel clears the flag and the wait indicator, then hands both
            // amounts to the wheel's lottery signal. The SDK's own money update and opened view
            // are skipped in this case.
            if (model.IsTurnGetRed)
            {
                model.IsTurnGetRed = false;
                Singleton<UIModel>.Instance.IsShowWaitServerResponse = false;
                Singleton<IdiomSignalManager>.Instance.ViewSignalManager.TurnStartLotterySignal.Dispatch(money, total);
                return;
            }
            RedPacketManager.Instance.SetPlayerMoney(total);
            RedPacketManager.Instance.ShowHaveOpen(money);
        }
    }

    /// <summary>
    /// 转盘指针：转 N 圈后停在目标格，然后回调
    /// </summary>
    public class ZhuanPanControl : MonoBehaviour
    {
        /// <summary>
        /// Duration of one spin, in seconds.
        /// </summary>
        public const float TurnTime = 3f;

        private System.Action<int> _onTurnEnd;
        private float _elapsed;
        private float _targetAngle;
        private int _targetIndex;

        public bool Spinning { get; private set; }

        public void Init(System.Action<int> onTurnEnd)
        {
            _onTurnEnd = onTurnEnd;
        }

        public void StartTurn(int rounds, int targetIndex, int count)
        {
            _targetIndex = targetIndex;
            // Example: 3 rounds, target 2 of 8 slots gives -(1080 + 90) = -1170 degrees. A count
            // of 0 or less is treated as 1, which avoids a division by zero.
            _targetAngle = -(360f * rounds + 360f * targetIndex / Mathf.Max(1, count));
            _elapsed = 0;
            Spinning = true;
        }

        private void Update()
        {
            if (!Spinning)
            {
                return;
            }

            _elapsed += Time.deltaTime;
            // The angle grows linearly from 0 to the target over TurnTime. Clamp01 keeps the last
            // frame exactly on the target.
            transform.localEulerAngles = new Vector3(0, 0, _targetAngle * Mathf.Clamp01(_elapsed / TurnTime));
            if (_elapsed < TurnTime)
            {
                return;
            }

            // Cleared before the callback, so the callback can start a new spin at once; the
            // callback fires once per spin.
            Spinning = false;
            _onTurnEnd?.Invoke(_targetIndex);
        }
    }
}
