/*
 * Plays the idiom activity screens as a player would: it dispatches UI signals, clicks named paths
 * through Host.Boot and reads the text that Host.Boot.Show() returns. Each test first dispatches
 * ReturnToMainUISignal and then sets the IdiomModel counters it relies on, because the model is
 * one shared instance whose values carry over from one test to the next. Answers are taken from
 * the live views' data, so the tests pass whatever idiom or question the game deals.
 */
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using Xunit;

namespace Game.Tests
{
    public class ActivityTests : GameTest
    {
        static IdiomModel Model { get { return IdiomModel.Instance; } }

        /// <summary>
        /// Opens a screen by its UIDefine name through the same OpenUISignal the game uses, then
        /// calls Wait(1) before the caller clicks or reads anything.
        /// </summary>
        static void Open(UIDefine.Name name)
        {
            UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = name });
            Host.Boot.Wait(1);
        }

        static bool Active(UIDefine.Name name) { return UIModel.Instance.IsUIActive(name); }

        [Fact]
        public void HubOpensFromTheMainScreenAndTheChallengeFromLevel18()
        {
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            Model.Level = 5;
            Host.Boot.Wait(0.5f);
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/Activity"));
            Host.Boot.Wait(1);
            Assert.True(Host.Boot.Click("IdiomActivity", "Panel/Content/TiaoZhan"));
            Host.Boot.Wait(1);
            Assert.False(Active(UIDefine.Name.IdiomTiaoZhan));
            // The level is raised while the hub stays open, and the same button then opens the
            // challenge, so the level check is expected at click time rather than when the hub was
            // built.
            Model.Level = 18;
            Assert.True(Host.Boot.Click("IdiomActivity", "Panel/Content/TiaoZhan"));
            Host.Boot.Wait(1);
            Assert.True(Active(UIDefine.Name.IdiomTiaoZhan));
        }

        [Fact]
        public void ChallengePlayedFastByItsTilesGivesTheRewardBoxThenAnAllusionWord()
        {
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            Model.IdiomActivity.TiaoZhanTimes = 0;
            Model.IdiomActivity.TiaoZhanUseTime = 0;
            Open(UIDefine.Name.IdiomTiaoZhan);
            Assert.Contains("Panel/Start (click)", Host.Boot.Show());
            Assert.True(Host.Boot.Click("IdiomTiaoZhan", "Panel/Start"));
            Host.Boot.Wait(1);
            Assert.True(Host.Boot.Click("IdiomGetTiShi", "Panel/TiaoGuo"));
            Host.Boot.Wait(2);
            var view = (IdiomTiaoZhanMainUIView)UIModel.Instance.GetActiveUIView(UIDefine.Name.IdiomTiaoZhanMain);
            // The prefix fixes only the first digit of the seconds, so any reading from 00:00:00
            // to 00:00:09 passes.
            Assert.Contains("Time = 00:00:0", Host.Boot.Show());
            // 没有提示次数时看视频得到的一次提示当场用掉
            Assert.Equal(0, Model.IdiomActivity.TiaoZhanTiShiTimes);
            // The hint costs a video; the stub's showVideo calls onSuccess at once while the video
            // is ready, so this click alone is enough.
            Assert.True(Host.Boot.Click("IdiomTiaoZhanMain", "Panel/Hint"));
            Host.Boot.Wait(1);
            Assert.Equal(0, Model.IdiomActivity.TiaoZhanTiShiTimes);
            // At most five tile clicks are made, stopping once the success screen is up; each
            // click takes the first unused tile whose character matches the selected slot.
            for (int i = 0; i < 5 && !Active(UIDefine.Name.IdiomFillInTheBlankSuccess); i++)
            {
                var word = view.SelectedIdiomWord.IdiomWord.Word;
                var tile = view.IdiomAnswerElementViews.FindIndex(a => !a.IdiomWord.IsUsed && a.IdiomWord.Word == word);
                // Cloned tiles after the first carry a #n suffix counted from 1, so index 0 clicks
                // the bare name and index 2 clicks IdiomAnswerElementView(Clone)#3.
                Assert.True(Host.Boot.Click("IdiomTiaoZhanMain", "Panel/Answars/IdiomAnswerElementView(Clone)" + (tile > 0 ? "#" + (tile + 1) : "")));
                Host.Boot.Wait(1);
            }
            var show = Host.Boot.Show();
            Assert.Contains("Element0/Idiom = 一石二鸟", show);
            Assert.Contains("= 用时 00:00:0", show);
            Assert.Equal(1, Model.IdiomActivity.TiaoZhanTimes);
            Host.Boot.Wait(2);
            Assert.True(Host.Boot.Click("IdiomGetSomethingSuccess", "Panel/Ok"));
            Host.Boot.Wait(1);
            Assert.Contains("Panel/Word/Value = ", Host.Boot.Show());
        }

        // 今天的第一轮修炼，从开始按钮进入
        static IdiomXiuLianUIView StartPractice()
        {
            // Zero plays leaves all three daily rounds, which the timer text and the Start button
            // rely on.
            Model.IdiomActivity.XiuLianTimes = 0;
            Model.IdiomActivity.XiuLianUseTime = 0;
            Open(UIDefine.Name.IdiomXiuLian);
            Assert.Contains("HaveTimes/WeiKaiShi/Times = 今日剩余3次", Host.Boot.Show());
            Assert.True(Host.Boot.Click("IdiomXiuLian", "HaveTimes/WeiKaiShi/Start"));
            Host.Boot.Wait(2);
            return (IdiomXiuLianUIView)UIModel.Instance.GetActiveUIView(UIDefine.Name.IdiomXiuLian);
        }

        [Fact]
        public void PracticeAsksTwoChoiceQuestionsAgainstACountdown()
        {
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            var view = StartPractice();
            var show = Host.Boot.Show();
            Assert.Contains("HaveTimes/Playing/Time/Value = 02:2", show);
            Assert.Contains("Question/Word1/Tween/Value = " + view.Data.Idiom[0], show);
            var index = view.CurrentIndex;
            // Answer buttons are numbered from 1 while RightIndex counts from 0, so RightIndex 1
            // clicks Answer2.
            Assert.True(Host.Boot.Click("IdiomXiuLian", "HaveTimes/Playing/UnFinish/Question/Answer" + (view.Data.RightIndex + 1)));
            Host.Boot.Wait(2);
            Assert.Equal(index + 1, view.CurrentIndex);

            // 最后一次：时间到后的结束界面仍能开始新的一轮
            Model.IdiomActivity.XiuLianTimes = 2;
            // With XiuLianTimes set to 2 mid-round the end screen is expected to report one round
            // left; Wait(150) runs the clock until that screen shows the one right answer given.
            Host.Boot.Wait(150);
            show = Host.Boot.Show();
            Assert.Contains("Panel/Content = 答对1题", show);
            Assert.Contains("Panel/Times = 今日剩余1次", show);
            Assert.True(Host.Boot.Click("IdiomXiuLianEnd", "Panel/Restart"));
            Host.Boot.Wait(2);
            Assert.Contains("HaveTimes/Playing/Time/Value = 02:2", Host.Boot.Show());
        }

        // 一轮三题全答对：一分钟内答完才有奖励
        static bool PracticeRewarded(float secondsBeforeLast)
        {
            // Time before the third answer is 2 seconds after Start, plus 3 after each of the
            // first two answers, plus secondsBeforeLast: 8 seconds for 0 and 70 seconds for 62,
            // either side of the one-minute limit.
            var view = StartPractice();
            for (int i = 0; i < 3; i++)
            {
                if (i == 2) Host.Boot.Wait(secondsBeforeLast);
                Assert.True(Host.Boot.Click("IdiomXiuLian", "HaveTimes/Playing/UnFinish/Question/Answer" + (view.Data.RightIndex + 1)));
                Host.Boot.Wait(3);
            }
            Host.Boot.Wait(3);
            return Active(UIDefine.Name.IdiomGetSomethingSuccess);
        }

        [Fact]
        public void APracticeRoundAnsweredAllRightWithinAMinuteGivesItsRewardWhateverTheChallengesTime()
        {
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            // A 70-second challenge time shows that only the practice round's own time decides its
            // reward.
            Model.IdiomActivity.TiaoZhanUseTime = 70;
            Assert.True(PracticeRewarded(0));
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            Assert.False(PracticeRewarded(62));
        }

        [Fact]
        public void AllusionCollectionOpensTheStoryOfAnIdiom()
        {
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            Open(UIDefine.Name.IdiomDianGu);
            Assert.Contains("Panel/ScrollView/Element2/Words/Word4/Value = 剑", Host.Boot.Show());
            Assert.True(Host.Boot.Click("IdiomDianGu", "Panel/ScrollView/Element0"));
            Host.Boot.Wait(1);
            var show = Host.Boot.Show();
            Assert.Contains("[IdiomDianGuInfo]", show);
            Assert.Contains("Panel/PinYin/2 = zhū", show);
            Assert.Contains("Content/Explain = 释义：比喻死守狭隘经验，不知变通。", show);
        }
    }
}
