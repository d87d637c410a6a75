/*
 * Defines scene tag names; ClientDebug turns itself off in Awake unless running a debug build.
 */
using UnityEngine;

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
