using com.bribevex.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 输入：返回键
    /// </summary>
    public class InputDevice : UnitySingletonPersistent<InputDevice>
    {
        public readonly Signal OnEscapeSignal = new Signal();

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnEscapeSignal.Dispatch();
            }
        }
    }

    /// <summary>
    /// 关卡文件的加密：与密钥异或后转为 Base64
    /// </summary>
    public static class EncryptDecipherTool_Encrypt
    {
        public const string Key = "cn.word.idiom";

        public static string OnEncryption(string content)
        {
            return System.Convert.ToBase64String(Xor(System.Text.Encoding.UTF8.GetBytes(content)));
        }

        public static byte[] Xor(byte[] bytes)
        {
            var key = System.Text.Encoding.UTF8.GetBytes(Key);
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= key[i % key.Length];
            }
            return bytes;
        }
    }

    public static class EncryptDecipherTool_Decrypt
    {
        public static string OnDecrypt(string content)
        {
            return System.Text.Encoding.UTF8.GetString(EncryptDecipherTool_Encrypt.Xor(System.Convert.FromBase64String(content.Trim())));
        }
    }

    public static class RectTransformHelper
    {
        /// <summary>
        /// 把显示的子节点从上到下依次排列，父节点的高度为它们的高度之和
        /// </summary>
        public static void SortChildrenPositionVertically(this RectTransform rectTransform)
        {
            float height = 0;
            foreach (Transform child in rectTransform)
            {
                var childRect = child as RectTransform;
                if (null == childRect || !child.gameObject.activeSelf)
                {
                    continue;
                }
                childRect.anchoredPosition = new Vector2(childRect.anchoredPosition.x, -height);
                height += childRect.sizeDelta.y;
            }
            rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, height);
        }

        /// <summary>
        /// 进度条：遮罩的宽度按 value / max 取总宽度的比例
        /// </summary>
        public static void SetProgress(this RectTransform rectTransform, float value, float max, float width)
        {
            rectTransform.sizeDelta = new Vector2(width * Mathf.Clamp01(value / max), rectTransform.sizeDelta.y);
        }
    }
}

namespace com.bribevex.Common
{
    /// <summary>
    /// 场景对象的标签
    /// </summary>
    public enum Tag
    {
        UIRoot,
    }

    /// <summary>
    /// 调试面板：只在调试版本中启用
    /// </summary>
    public class ClientDebug : MonoBehaviour
    {
        private void Awake()
        {
            enabled = Debug.isDebugBuild;
        }
    }
}
