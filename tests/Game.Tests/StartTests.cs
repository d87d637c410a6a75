/*
 * Checks a freshly booted game: the first screen and its title bar values, the loaded data tables
 * and server configs, and how a GCPhoneInit message sets the server time and the phone draw count.
 * State is read through ManagerMediator and the model singletons, and time is moved on with
 * Host.Boot.Wait.
 */
using System.Linq;
using com.bribevex;
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using Xunit;

namespace Game.Tests
{
    public class StartTests : GameTest
    {
        [Fact]
        public void GameStartsOnTheIdiomMainScreen()
        {
            var show = Host.Boot.Show();
            Assert.StartsWith("[IdiomMain]", show);
            Assert.Contains("Panel/IdiomUITitleElementView/TiLi/Value = 10", show);
            Assert.Contains("Panel/IdiomUITitleElementView/Gold/Value = 0", show);
            Assert.Contains("Panel/Player/Player/Name/Value = 书生", show);
            Assert.True(UIModel.Instance.IsUIActive(UIDefine.Name.IdiomMain));
        }

        [Fact]
        public void TablesAndConfigsAreLoaded()
        {
            Assert.Equal("书生", TableTemplateRole.RoleLevelTemplates[1].Name);
            // Assert.Equal compares arrays element by element, so the order in which the keys come
            // out is checked too.
            Assert.Equal(new[] { 1, 6, 9, 12, 15, 18 }, TableTemplateRole.RoleFinishLevelTemplates.Keys.ToArray());
            Assert.Equal(8, ManagerMediator.DataManager.GetTableRowCount<TableTemplateZhuanPan>());
            // Id 9 is absent, so IsTableContainsRow is false and GetTableData gives null instead
            // of a row.
            Assert.False(ManagerMediator.DataManager.IsTableContainsRow<TableTemplateZhuanPan>(9));
            Assert.Null(ManagerMediator.DataManager.GetTableData<TableTemplateZhuanPan>(9));
            Assert.True(ManagerMediator.ConfigManager.ServerListConfig.ExistId(1));
            Assert.Null(ManagerMediator.ConfigManager.ServerListConfig.GetGroupInfoById(-1));
            // A config built by hand from JSON, with one server of Id 2 in Group 5. Init groups
            // servers by Group into AllGroupServerDic, and Single fails unless group 5 holds
            // exactly one server.
            var servers = UnityEngine.JsonUtility.FromJson<ServerListConfig>("{\"_infos\":[{\"Id\":2,\"Group\":5}],\"_groups\":[{\"Id\":1}]}");
            servers.Init();
            Assert.Equal(2, servers.AllGroupServerDic[5].Single().Id);
            Assert.Equal(1, ManagerMediator.GameRecord.System.LastServerId);
            Assert.Equal("1.0.1", ConfigManager.AppInfoConfig.GetAppNextVersion());
            Assert.False(ConfigManager.AppInfoConfig.IsNextVersion());
        }

        [Fact]
        public void ServerTimeComesFromPhoneInit()
        {
            // One day ahead of the local clock: 86,400,000 ms.
            var dayLater = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 86400000L;
            ChipHandleMessage.HandleMessage(new com.bribevex.Common.GCPhoneInit { serverTime = dayLater, drawCount = 2 });
            Assert.InRange(ManagerMediator.SystemTimeManager.ServerTime, dayLater, dayLater + 60000);
            Host.Boot.Wait(2);
            // After a 2 s wait, the server clock must be at least 1 s past the value it was given.
            Assert.InRange(ManagerMediator.SystemTimeManager.ServerTime, dayLater + 1000, dayLater + 60000);
            // IsToday is judged by the server's day, which is now the shifted one, so a time one
            // day earlier no longer counts as today.
            Assert.True(ManagerMediator.SystemTimeManager.IsToday(dayLater));
            Assert.False(ManagerMediator.SystemTimeManager.IsToday(dayLater - 86400000L));
            Assert.Equal(2, ActivityModel.Instance.phoneDrawCount);
        }
    }
}
