/*
 * Title bar that shows stamina (TiLi) and gold from IdiomModel. Refresh writes both values, then
 * either shows the full label or registers a countdown callback under timeKey. That callback
 * recovers stamina and updates the remaining-time text until stamina is full. Clicking the stamina
 * icon opens the get-stamina popup.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomUITitleElementView : UIElementView
    {
        [AutoUIInject("TiLi/Icon")]
        public Transform TiLiIcon;
        [AutoUIInject("TiLi/Value")]
        public Text TiLiValue;
        [AutoUIInject("TiLi/State")]
        public Text TiLiState;
        [AutoUIInject("TiLi/EventIcon")]
        public SDK.UI.EventTriggerListener GetTiLi;
        [AutoUIInject("Gold/Value")]
        public Text GoldValue;

        public IdiomUITitleElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        public void Refresh(string timeKey)
        {
            LanguageManager.SetText(TiLiValue, Singleton<IdiomModel>.Instance.TiLi.ToString());
            LanguageManager.SetText(GoldValue, Singleton<IdiomModel>.Instance.Gold.ToString());
            if (Singleton<IdiomModel>.Instance.IsMaxTiLi)
            {
                LanguageManager.SetText(TiLiState, ManagerMediator.TextDict.GetString(TextDictType.AlreadyFull));
            }
            else
            {
                // The countdown starts from RemainRecoverTiLiTime, and the callback receives the
                // remaining time as pTime.
                Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc(timeKey, Singleton<IdiomModel>.Instance.RemainRecoverTiLiTime, (int pTime) =>
                {
                    // At zero, recovery is applied and the state label switches to full.
                    if (pTime <= 0)
                    {
                        Singleton<IdiomModel>.Instance.SetTiLiAndStartRecoverTime();
                        LanguageManager.SetText(TiLiState, ManagerMediator.TextDict.GetString(TextDictType.AlreadyFull));
                        LanguageManager.SetText(TiLiValue, Singleton<IdiomModel>.Instance.TiLi.ToString());
                    }
                    else
                    {
                        // Recovery is applied on every callback, not only at zero, so the value
                        // label follows any stamina gained during the countdown.
                        Singleton<IdiomModel>.Instance.SetTiLiAndStartRecoverTime();
                        LanguageManager.SetText(TiLiValue, Singleton<IdiomModel>.Instance.TiLi.ToString());
                        // Once stamina is full, the entry under timeKey is removed from the
                        // countdown manager.
                        if (Singleton<IdiomModel>.Instance.IsMaxTiLi)
                        {
                            LanguageManager.SetText(TiLiState, ManagerMediator.TextDict.GetString(TextDictType.AlreadyFull));
                            Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(timeKey);
                        }
                        else
                        {
                            // Otherwise, the time to the next single stamina point is derived from
                            // pTime and shown as hours, minutes and seconds.
                            var t = Singleton<IdiomModel>.Instance.RemainRecoverOneTiLiTime(pTime);
                            LanguageManager.SetText(TiLiState, SystemTimeManager.GetTimeHourMinuteSecondFormat(t));
                        }
                    }
                });
            }
            // The click handler is assigned rather than added, so repeated Refresh calls leave one
            // handler.
            GetTiLi.OnClickDelegate = (GameObject go, UnityEngine.EventSystems.PointerEventData data) =>
            {
                GetTiLiEvent();
            };
        }

        public void GetTiLiEvent()
        {
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
            {
                UIName = UIDefine.Name.IdiomGetTiLi
            });
        }
    }
}
