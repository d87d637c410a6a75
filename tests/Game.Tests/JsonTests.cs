using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class JsonTests
    {
        public JsonTests() { TestEnv.Init(); }

        [Fact]
        public void ConfigKeepsItsPrivateSerializedFieldThroughARoundTrip()
        {
            var json = "{\"_appMap\":[{\"BundleID\":\"cn.word.idiom\",\"NextVersion\":\"2.0.0\"}],\"ServerBaseURL\":\"http://a\"}";
            var config = (AppInfoConfig)JsonUtil.ImportFromJsonContent(json, typeof(AppInfoConfig));
            var again = (AppInfoConfig)JsonUtil.ImportFromJsonContent(JsonUtil.ToJson(config), typeof(AppInfoConfig));
            again.Init();
            Assert.Equal("2.0.0", again.GetAppByBundleID("cn.word.idiom").NextVersion);
            Assert.Equal("http://a", again.ServerBaseURL);
        }

        [Fact]
        public void SerializableDictionaryRoundTripsThroughJsonUtil()
        {
            var dict = new ChatPrivateSerializableDictionary { { 7, "你好" }, { 42L, "再见" } };
            var back = (ChatPrivateSerializableDictionary)JsonUtil.ImportFromJsonContent(JsonUtil.ToJson(dict), typeof(ChatPrivateSerializableDictionary));
            Assert.Equal(2, back.Count);
            Assert.Equal("再见", back[42]);
        }

        [Fact]
        public void BadJsonGivesNull()
        {
            Assert.Null(JsonUtil.ImportFromJsonContent("{not json", typeof(IdiomExplainData)));
        }

        [Fact]
        public void ExplainDataSplitsPinYin()
        {
            var data = (IdiomExplainData)JsonUtil.ImportFromJsonContent(
                "{\"Idiom\":\"一心一意\",\"PinYin\":\"yī xīn yī yì\",\"Explain\":\"\"}", typeof(IdiomExplainData));
            Assert.Equal(new[] { "yī", "xīn", "yī", "yì" }, data.PinYins());
            Assert.False(data.IsExistExplain);
        }
    }
}
