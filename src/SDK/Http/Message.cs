/*
 * Pairs a request type with the raw bytes the server returned for it.
 */
namespace com.bribevex.SDK.Http
{
    /// <summary>
    /// 服务器回复的消息：请求的类型和回复的内容
    /// </summary>
    public class Message
    {
        public string Type;
        public byte[] Payload;
    }
}
