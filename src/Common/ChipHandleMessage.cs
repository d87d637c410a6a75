/*
 * Entry points for the phone-chip activity. Each Send method builds and sends one signed request,
 * and each HandleMessage overload applies the matching reply, chosen by MessageManager from the
 * message type, to the ActivityModel singleton and then notifies the UI through signals. The four
 * pairs cover initialization, daily sign-in, the wheel draw and submitting the prize address.
 * Handlers are reached only when the reply's errorCode is zero.
 */
using System;
using UnityEngine;
using strange.extensions.injector.api;
using strange.extensions.command.impl;


namespace com.bribevex.Common
{
    public class ChipHandleMessage
	{
        //初始化及更新活动数据
        public static void SendPhoneInitMsg(int level)
        {
			new CGPhoneInit(level).SendMessage(5000);
		}
		public static void HandleMessage(GCPhoneInit gcPhoneInit)
        {
			// Model fields and server time are assigned before LoadData and GotoLogin run, so
			// those calls see the server's values; this reply therefore feeds straight into the
			// login step.
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.phoneSignMs = gcPhoneInit.signMs;
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.phoneDrawCount = gcPhoneInit.drawCount;
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.phoneSignDay = gcPhoneInit.signDay;
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.RedChip = gcPhoneInit.redPackChip;
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.PhoneChip = gcPhoneInit.phoneChip;
			ManagerMediator.SystemTimeManager.ServerTime = gcPhoneInit.serverTime;
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.LoadData();
			Singleton<com.bribevex.Context.Game.Login.LoginModel>.Instance.GotoLogin();
        }

        //签到
        public static void SendPhoneSignMsg(int level)
		{
			new CGPhoneSign(level).SendMessage(5000);
		}
		public static void HandleMessage(GCPhoneSign gcPhoneSign)
        {
			// Chips are added by the reward count rather than overwritten. The success popup gets
			// the amount as a float, and the daily-sign view is refreshed with signDay - 1 as a
			// zero-based index, so signDay 1 refreshes slot 0.
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.AddItem(ItemType.PHONE_CHIP, gcPhoneSign.rewardNum);
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.phoneSignMs = gcPhoneSign.signMs;
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.phoneSignDay = gcPhoneSign.signDay;
			Singleton<com.bribevex.Context.UI.UISignalManager>.Instance.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam() { UIName = Context.UI.UIDefine.Name.IdiomGetSomethingSuccess, ShowParams = new System.Object[] { ItemType.PHONE_CHIP, (float)gcPhoneSign.rewardNum } });
			Singleton<Context.Game.Activity.ActivitySignalManager>.Instance.ViewSignalManager.RefreshChipDailySignSignal.Dispatch(gcPhoneSign.signDay - 1);
        }

		//抽奖
		public static void SendPhoneDrawMsg(int level)
		{
			new CGPhoneDraw(level).SendMessage(5000);
		}
		public static void HandleMessage(GCPhoneDraw gcPhoneDraw)
        {
			// The draw count is incremented locally instead of taken from the reply. Derived
			// counts are then recomputed and saved before the wheel signal receives the whole
			// reply, including pos.
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.phoneDrawCount++;
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.SetChouJiangNums();
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.SaveData();
			Singleton<com.bribevex.Context.Game.Activity.ActivitySignalManager>.Instance.ViewSignalManager.StartChipTurnSignal.Dispatch(gcPhoneDraw);
        }

        //领取手机
		public static void SendPhoneAddressMsg(string userName, string phone, string address)
		{
			new CGPhoneAddress(userName, phone, address).SendMessage(5000);
		}
		public static void HandleMessage(GCPhoneAddress gcPhoneAddress)
        {
            // The chip total is overwritten with the server's value, so the client count follows
            // the server after a claim.
            Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.PhoneChip = gcPhoneAddress.phoneChip;
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.SetChouJiangNums();
			Singleton<com.bribevex.Context.Game.Activity.ActivityModel>.Instance.SaveData();
			Singleton<Context.Game.Activity.ActivitySignalManager>.Instance.ViewSignalManager.RefreshChipinfoSignal.Dispatch(gcPhoneAddress);
        }


    }
}
