using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    [Collection("Game")]
    public class JsonTests
    {

        [Fact]
        public void ConfigKeepsItsPrivateSerializedFieldThroughARoundTrip()
        {
            var json = "{\"_infos\":[{\"Index\":1,\"Name\":\"一区\",\"Id\":1,\"Weight\":1},{\"Index\":2,\"Name\":\"二区\",\"Id\":2,\"Weight\":5}]}";
            var config = (ServerListConfig)JsonUtil.ImportFromJsonContent(json, typeof(ServerListConfig));
            var again = (ServerListConfig)JsonUtil.ImportFromJsonContent(JsonUtil.ToJson(config), typeof(ServerListConfig));
            again.Init();
            Assert.Equal("二区", again.GetFirstServer().Name);
            Assert.True(again.ExistId(1));
            Assert.False(again.ExistId(3));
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
