/*
 * Sends a POST from a coroutine started on a static context and waits until the response arrives
 * or the timeout passes. It then clears the UI input-block and wait flags and passes the type and
 * bytes to MessageManager for dispatch. Errors and timeouts are only logged and are not
 * dispatched.
 */
using System.Collections;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK.Http
{
    /// <summary>
    /// 把消息 POST 到活动服务器，回复交给 MessageManager 分发
    /// </summary>
    public static class NetworkManager
    {
        public static void SendMessage(string url, string type, byte[] content, int timeout)
        {
            ContextEntranceUtils.StaticStartCoroutine(Post(url, type, content, timeout));
        }

        private static IEnumerator Post(string url, string type, byte[] content, int timeout)
        {
            // Passing a body makes WWW send a POST.
            WWW www = new WWW(url, content);
            // 超过 timeout 毫秒不再等回复
            var endTime = Time.realtimeSinceStartup + timeout / 1000f;
            while (!www.isDone && Time.realtimeSinceStartup < endTime)
            {
                yield return null;
            }

            // The UI flags are cleared on success, error and timeout alike, before the result is
            // checked.
            Singleton<Context.UI.UIModel>.Instance.UIBlockRaycastShow = false;
            Singleton<Context.UI.UIModel>.Instance.IsShowWaitServerResponse = false;
            if (!www.isDone || !string.IsNullOrEmpty(www.error))
            {
                LogManager.LogError("SendMessage ", type, " failed: ", www.isDone ? www.error : "timeout");
                yield break;
            }

            if (null == MessageManager.Instance)
            {
                new GameObject("MessageManager").AddComponent<MessageManager>();
            }
            MessageManager.Instance.DispatchMessage(new Message() { Type = type, Payload = www.bytes });
        }
    }
}
