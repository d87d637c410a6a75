/*
 * Checks the phone chip screen, its lottery and address form, and the red packet buttons,
 * comparing ActivityModel with the stub server's player record, which must stay in step. Red
 * packets exist only after a test's own GiveCash call, and videos finish as watched at once, so
 * one click stands for a watched video.
 */
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using com.bribevex.SDK.RedPacket;
using Xunit;

namespace Game.Tests
{
    public class ChipTests : GameTest
    {
        static ActivityModel Model { get { return ActivityModel.Instance; } }

        /// <summary>
        /// The player is found by the red packet SDK's playerId, which the stub's Awake creates as
        /// a GUID only when PlayerPrefs has none, so it stays the same while those prefs last.
        /// </summary>
        StubServer.Server.Player Player { get { return Server.GetPlayer(RedPacketManager.playerId); } }

        /// <summary>
        /// Returns to the main screen first so the Phone button is there, then hands back the
        /// ChipMain view for tests that read its parts.
        /// </summary>
        static ChipMainUIView OpenChipMain()
        {
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            Host.Boot.Wait(0.5f);
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/Phone"));
            Host.Boot.Wait(1);
            return (ChipMainUIView)UIModel.Instance.GetActiveUIView(UIDefine.Name.ChipMain);
        }

        [Fact]
        public void SignInOnceADayThroughAVideoAndTheSecondIsRefusedByTheServer()
        {
            OpenChipMain();
            Assert.Contains("DailySign/QianDao (click)", Host.Boot.Show());
            var chips = Model.PhoneChip;
            Assert.True(Host.Boot.Click("ChipMain", "Panel/Activity/Viewport/Content/DailySign/QianDao"));
            Host.Boot.Wait(1);
            Assert.Equal(1, Model.phoneSignDay);
            Assert.Equal(1, Player.SignDay);
            // One watched video gives one sign day, recorded both in the model and on the server,
            // and one phone chip.
            Assert.Equal(chips + 1, Model.PhoneChip);
            var show = Host.Boot.Show();
            Assert.Contains("Panel/Title/Value = 获得手机碎片", show);
            Assert.Contains("Matter0/Name/Value = 已领取", show);
            Assert.DoesNotContain("DailySign/QianDao (click)", show);

            // The message is sent directly a second time, since the button is gone; the server
            // answers with a refusal prompt and SignDay stays at 1.
            com.bribevex.Common.ChipHandleMessage.SendPhoneSignMsg(IdiomModel.Instance.Level);
            Host.Boot.Wait(0.5f);
            Assert.Contains("[Prompt] 今天已经签到过了", Host.Boot.Show());
            Assert.Equal(1, Player.SignDay);
        }

        // 指针转过的角度对应的格子
        static int StopIndex(UnityEngine.Component pointer, int count)
        {
            // 360 - z, taken mod 360, is scaled to cells and rounded; with 8 cells z = 315 gives
            // 45 * 8 / 360 = 1, and z = 5 gives 7.89, rounded to 8 and wrapped by the last % count
            // to 0.
            return (int)System.Math.Round((360 - pointer.transform.localEulerAngles.z) % 360 * count / 360) % count;
        }

        [Fact]
        public void LotteryStopsOnTheServersPosAndAddsItsChips()
        {
            var view = OpenChipMain();
            Model.HaveChouJiangTimes = 1;
            Host.Boot.Wait(0.5f);
            Assert.True(Host.Boot.Click("ChipMain", "Panel/Activity/Viewport/Content/Lottery/StartTurn"));
            Host.Boot.Wait(5);
            Assert.Equal(1, Player.DrawCount);
            Assert.Equal(Player.PhoneChip, Model.PhoneChip);
            Assert.Equal(Player.RedPackChip, Model.RedChip);
            // 指针停下的格子就是服务器给的奖励
            var cell = com.bribevex.ManagerMediator.DataManager.GetTableData<TableTemplatePhoneDrawShow>(StopIndex(view.Pointer, 8) + 1);
            Assert.Equal(Model.PhoneChip > 0 ? "手机碎片x" + Model.PhoneChip : "红包碎片x" + Model.RedChip, cell.Name);
            Assert.True(UIModel.Instance.IsUIActive(UIDefine.Name.IdiomGetSomethingSuccess));
        }

        [Fact]
        public void AddressFormNeedsAHundredChipsAndEveryFieldThenSendsTheOrderAgainAndAgain()
        {
            var view = OpenChipMain();
            Model.PhoneChip = 0;
            Assert.True(Host.Boot.Click("ChipMain", "Panel/PhoneChip/Address"));
            Assert.Contains("[Prompt] 碎片不足", Host.Boot.Show());
            Assert.False(view.ChipFillInfo.Transform.gameObject.activeSelf);

            Player.PhoneChip = 105;
            // Server and model both get 105 chips; the order takes 100, leaving the 5 asserted
            // after submit.
            Model.PhoneChip = 105;
            Assert.True(Host.Boot.Click("ChipMain", "Panel/PhoneChip/Address"));
            Assert.True(view.ChipFillInfo.Transform.gameObject.activeSelf);
            var form = view.ChipFillInfo;
            // OnSubInfoHandle is called directly to see the field checks in order: an empty name
            // is reported first, then a ten-digit phone number.
            form.OnSubInfoHandle();
            Assert.Contains("[Prompt] 请填写姓名", Host.Boot.Show());
            form.InputName.text = "张三";
            form.InputAcount.text = "北京市东城区";
            form.InputPhone.text = "1380013800";
            form.OnSubInfoHandle();
            Assert.Contains("[Prompt] 请填写11位手机号", Host.Boot.Show());
            form.InputPhone.text = "13800138000";
            form.OnSubInfoHandle();
            Host.Boot.Wait(1);
            Assert.Equal("北京市东城区", Player.Address);
            Assert.Equal(5, Model.PhoneChip);
            // 领取手机不算一次抽奖
            Assert.Equal(0, Model.phoneDrawCount);
            Assert.Equal(0, Player.DrawCount);
            Assert.Equal(Player.OrderId + "_" + RedPacketManager.playerId, view.ChipSubInfo.Id.text);

            // Exactly 100 chips must still be enough; this order goes through TypeText and the
            // submit button, and the space in the address must reach the server unchanged.
            Player.PhoneChip = 100;
            Model.PhoneChip = 100;
            Assert.True(Host.Boot.Click("ChipMain", "Panel/PhoneChip/Address"));
            Assert.True(Host.Boot.TypeText("ChipMain", "FillInfo/FillInfo/InputAcount", "上海市 黄浦区"));
            Assert.True(Host.Boot.Click("ChipMain", "FillInfo/FillInfo/SubFillInfo"));
            Host.Boot.Wait(1);
            Assert.Equal("上海市 黄浦区", Player.Address);
            Assert.Contains("SubInfo/SubInfo/Acount (input) = 上海市 黄浦区", Host.Boot.Show());
        }

        [Fact]
        public void RedPacketGivenByATestShowsItsButtonOpensAndCountsForAChipDraw()
        {
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            Host.Boot.Wait(0.5f);
            Assert.DoesNotContain("RedPacket/GetAD (click)", Host.Boot.Show());
            // The expected text is built before GiveCash from playerMoney + 1.5, since the stub
            // reports that sum as the new total when the packet opens.
            var money = com.bribevex.ManagerMediator.TextDict.GetString(com.bribevex.Common.TextDictType.Yuan, RedPacketManager.Instance.playerMoney + 1.5f);
            RedPacketManager.Instance.GiveCash(1.5f);
            // Until GiveCash the button is absent; after it, a click on the turntable button,
            // whose path ends in a space, is expected to bring it up.
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/Turntable "));
            Assert.Contains("RedPacket/GetAD (click)", Host.Boot.Show());
            var opened = Model.OpenRedPacketCount;
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/RedPacketButtonElementView/RedPacket/GetAD"));
            Host.Boot.Wait(0.5f);
            // Opening uses up the stub's cash, so the button is gone afterwards and the model
            // counts one more opened packet.
            Assert.Equal(opened + 1, Model.OpenRedPacketCount);
            var show = Host.Boot.Show();
            Assert.Contains("Panel/RedPacket/Value = " + money, show);
            Assert.DoesNotContain("RedPacket/GetAD (click)", show);
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/RedPacket/DiBan"));
            Host.Boot.Wait(0.5f);
            Assert.Contains("Panel/Money = " + money, Host.Boot.Show());
            Assert.True(Host.Boot.Click("RedPacketTiXian", "Panel/Close"));
            Assert.False(UIModel.Instance.IsUIActive(UIDefine.Name.RedPacketTiXian));
        }

        [Fact]
        public void TheLevelScreensRedPacketButtonGoesOnceItsPacketIsOpened()
        {
            // Show marks clickable paths with a "(click)" suffix, which the loop and the final
            // check look for.
            const string button = "Panel/RedPacketButtonElementView/RedPacket/GetAD";
            var view = LevelTests.OpenLevel(2);
            RedPacketManager.Instance.GiveCash(0.5f);
            // 答对两个成语后红包到来
            for (int i = 0; i < 3 && !Host.Boot.Show().Contains(button + " (click)"); i++)
            {
                LevelTests.ClickAnswer(view, true);
                Host.Boot.Wait(1);
            }
            Assert.True(Host.Boot.Click("IdiomFillInTheBlank", button));
            Host.Boot.Wait(0.5f);
            Assert.DoesNotContain(button + " (click)", Host.Boot.Show());
        }

        [Fact]
        public void EveryThirdSpinOpensTheRedPacketAndTheTurntableStopsOnIt()
        {
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            Host.Boot.Wait(0.5f);
            // Two spins already made makes the next the third, five remaining spins let it start,
            // and GiveCash supplies the 0.8 the packet then holds; the stub reports playerMoney +
            // 0.8 as the new total.
            IdiomModel.Instance.TurntableTimes = 2;
            IdiomModel.Instance.RemainTimesTurntable = 5;
            RedPacketManager.Instance.GiveCash(0.8f);
            var total = RedPacketManager.Instance.playerMoney + 0.8f;
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/Turntable "));
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/TurntableView/StartTurn"));
            Host.Boot.Wait(4);
            Assert.Equal(total, RedPacketManager.Instance.playerMoney);
            var main = (IdiomMainUIView)UIModel.Instance.GetActiveUIView(UIDefine.Name.IdiomMain);
            // The pointer must stop on cell 3, counted against as many cells as the ZhuanPan table
            // has rows.
            Assert.Equal(3, StopIndex(main.Pointer, com.bribevex.ManagerMediator.DataManager.GetTableRowCount<TableTemplateZhuanPan>()));
        }
    }
}
