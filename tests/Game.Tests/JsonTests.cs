using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class JsonTests
    {
        [Fact]
        public void SerializableDictionaryRoundTripsThroughJsonUtil()
        {
            var dict = new ChatPrivateSerializableDictionary { { 7, "你好" }, { 42L, "再见" } };
            var json = JsonUtil.ToJson(dict);
            var back = (ChatPrivateSerializableDictionary)JsonUtil.ImportFromJsonContent(json, typeof(ChatPrivateSerializableDictionary));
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
