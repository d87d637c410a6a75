using com.bribevex;
using com.bribevex.Common;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SaveTests
    {
        public SaveTests() { TestEnv.Init(); }

        [Fact]
        public void PlayerPrefsSystemValuesSurviveANewLoadOfThePrefsFile()
        {
            PlayerPrefsSystem.Instance.SetInt("coins", 12);
            PlayerPrefsSystem.Instance.SetFloat("volume", 0.5f);
            PlayerPrefsSystem.Instance.SetValueList("words", new[] { "一", "二" });
            Engine.Reset();
            Assert.Equal(12, PlayerPrefsSystem.Instance.GetInt("coins"));
            Assert.Equal(0.5f, PlayerPrefsSystem.Instance.GetFloat("volume"));
            Assert.Equal(new[] { "一", "二", "" }, PlayerPrefsSystem.Instance.GetValueList("words", 3, ""));
            Assert.Equal(-1, PlayerPrefsSystem.Instance.GetInt("missing"));
        }

        [Fact]
        public void SystemSettingWithItsDictionaryIsSavedAndLoadedAgain()
        {
            ManagerMediator.GameRecord.System.IsMusicOn = true;
            ManagerMediator.GameRecord.SetSystemSettingPlayerInfo(3, "李白", "5");
            Engine.Reset();
            var record = new GameRecord();
            Assert.True(record.System.IsMusicOn);
            Assert.Equal("李白", record.System.AccountServerInfoList[3].RoleName);
        }
    }
}
