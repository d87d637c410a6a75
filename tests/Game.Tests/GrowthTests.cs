/*
 * Tests the growth loop on the main screen. This covers promoting after enough levels, where the
 * kind of promotion depends on the level reached (the role at 4, the home at 7, a friend draw at
 * 10 in this data), the role level-up list, and drawing friends until none are left. MainAt sets
 * the model's progress fields and then sends the return-to-main signal, so the rebuilt main screen
 * shows those values. Tests read the result through Host.Boot.Show.
 */
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using Xunit;

namespace Game.Tests
{
    public class GrowthTests : GameTest
    {
        static IdiomModel Model { get { return IdiomModel.Instance; } }

        static void MainAt(int level, int roleLevel, int homeLevel, int xunXianTimes)
        {
            Model.Level = level;
            Model.RoleLevel = roleLevel;
            Model.HomeLevel = homeLevel;
            Model.XunXianTimes = xunXianTimes;
            // Dispatched after the fields are set, so the main screen is rebuilt from the new
            // values.
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            Host.Boot.Wait(0.5f);
        }

        [Fact]
        public void PromoteFollowsTheFinishLevelsPerType()
        {
            MainAt(1, 1, 1, 0);
            // At level 1 the tip counts how many more levels must be cleared before promoting.
            Assert.Contains("Panel/NoEnoughTip = 再过1关可以提升修为", Host.Boot.Show());

            MainAt(4, 1, 1, 0);
            Assert.Contains("Panel/Promote/Text = 提升修为", Host.Boot.Show());
            // Promoting at level 4 raises the role level from 1 to 2. The wait lets the new title
            // appear on the player panel.
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/Promote"));
            Assert.Equal(2, Model.RoleLevel);
            Host.Boot.Wait(3);
            Assert.Contains("Panel/Player/Player/Name/Value = 秀才", Host.Boot.Show());

            MainAt(7, 2, 1, 0);
            // At level 7 with role level 2, the next template is a home promotion, which raises
            // the home level and changes the background image.
            Assert.Equal(IdiomYangChengType.HOME, Model.GetYangChengTemplate().Type);
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/Promote"));
            Assert.Equal(2, Model.HomeLevel);
            Host.Boot.Wait(3);
            Assert.Contains("Bg/Bg1 [Image_ChangJing2_1]", Host.Boot.Show());

            // At level 10 promoting opens the draw screen and does not raise a level.
            MainAt(10, 2, 2, 0);
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/Promote"));
            Host.Boot.Wait(0.5f);
            Assert.True(UIModel.Instance.IsUIActive(UIDefine.Name.IdiomXunXian));
        }

        [Fact]
        public void RoleLevelUpListShowsTheRolesFromTheHighestLevelDown()
        {
            // Role level 2 gives two list entries, with the higher level listed first.
            MainAt(1, 2, 1, 0);
            Host.Boot.Wait(3);
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/Player/Player"));
            Host.Boot.Wait(0.5f);
            var show = Host.Boot.Show();
            Assert.Contains("Panel/Title/Value = 主角升级", show);
            Assert.Contains("Panel/ScrollView/Element1/Name = 秀才", show);
            Assert.Contains("Panel/ScrollView/Element2/Name = 书生", show);
            // 竖直列表滚到最下面，那里是现在的等级
            var view = (IdiomRoleLevelUpUIView)UIModel.Instance.GetActiveUIView(UIDefine.Name.IdiomRoleLevelUp);
            Assert.Equal(0f, view.ScrollView.GetScrollbarValue());
        }

        [Fact]
        public void TheFirstThreeDrawsFindNewFriendsAndNoFriendTwice()
        {
            // Starts with no friends so that each of the three draws can be counted from zero.
            Model.GodFriends.Clear();
            MainAt(10, 2, 2, 0);
            UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomXunXian });
            Host.Boot.Wait(0.5f);
            // Each draw adds one friend, opens the success screen and refreshes the main screen
            // behind it. The success screen is closed and the draw screen reopened for the next
            // round.
            for (int i = 0; i < 3; i++)
            {
                Assert.True(Host.Boot.Click("IdiomXunXian", "Panel/Xun1"));
                Host.Boot.Wait(0.5f);
                Assert.Equal(i + 1, Model.GodFriends.Count);
                var main = Host.Boot.Show();
                Assert.Contains("Panel/Title/Value = 结交仙友", main);
                // 主界面随之刷新：不再能寻仙，新仙友在列表里
                Assert.Contains("Panel/NoEnoughTip = 再过3关可以提升修为", main);
                Assert.Contains("XianYou/ScrollView/Element" + i + "/", main);
                UISignalManager.Instance.CloseUISignal.Dispatch(UIDefine.Name.IdiomGetSomethingSuccess);
                UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomXunXian });
                Host.Boot.Wait(0.5f);
            }
            // Sorted because only which ids were drawn is checked, not their order. The three ids
            // must all be different.
            Assert.Equal(new[] { 1, 2, 3 }, Model.GodFriends.ToArray().OrderBy());
            // With every friend found, no draw template is left, GetGodFriendId returns -1, and
            // the draw template no longer gives the friend item.
            Assert.Empty(Model.CanChouXianYouTemplateIds());
            Assert.Equal(-1, Model.GetGodFriendId());
            Assert.NotEqual(IdiomModel.XianYouItemId, ManagerMediator().GetTableData<TableTemplateChouXianYou>(Model.GetChouXianYouTemplateId()).ItemId);
            // A fresh GameRecord for role 0 reads the saved friends back, which shows the draws
            // were persisted.
            Assert.Equal(new[] { 1, 2, 3 }, new com.bribevex.Common.GameRecord { RoleId = 0 }.Role.GodFriends.ToArray().OrderBy());

            UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomXianYouTuJian });
            Host.Boot.Wait(0.5f);
            var show = Host.Boot.Show();
            Assert.Contains("Content/KaiFang/Name/Value = 李白", show);
            Assert.Contains("Content/KaiFang/Name/Value = 苏轼", show);
        }

        /// <summary>
        /// Short accessor for the data manager, used here to look up a table row by id.
        /// </summary>
        static com.bribevex.Common.DataManager ManagerMediator()
        {
            return com.bribevex.ManagerMediator.DataManager;
        }
    }

    static class Order
    {
        /// <summary>
        /// Sorts in place and returns the same array, so the caller's array is changed as well. It
        /// lets sets of ids be compared without regard to order.
        /// </summary>
        public static int[] OrderBy(this int[] values)
        {
            System.Array.Sort(values);
            return values;
        }
    }
}
