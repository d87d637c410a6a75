/*
 * Holds the chosen entrance and the MonoBehaviour that hosts static coroutines.
 * StaticStartCoroutine runs each routine on EntranceRoot, so EntranceRoot must be set before the
 * first call.
 */
using System.Collections;
using UnityEngine;

namespace com.bribevex.Context.Game
{
    /// <summary>
    /// 游戏的入口
    /// </summary>
    public enum Entrance
    {
        Game,
    }
}

namespace com.bribevex.Common
{
    /// <summary>
    /// 入口对象：所有静态协程都挂在它上面运行
    /// </summary>
    public static class ContextEntranceUtils
    {
        public static Context.Game.Entrance Entrance { get; set; }

        public static MonoBehaviour EntranceRoot { get; set; }

        /// <summary>
        /// 主界面打开后，启动壳可以销毁
        /// </summary>
        public static bool CanShellDestory { get; set; }

        public static Coroutine StaticStartCoroutine(IEnumerator routine)
        {
            return EntranceRoot.StartCoroutine(routine);
        }
    }
}
