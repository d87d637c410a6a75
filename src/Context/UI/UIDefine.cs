/*
 * Static UI definitions: the name of every view, how a view opens, cache durations, and the
 * runtime registry from name to view class and prefab that UIConfig.Load fills and OpenUICommand
 * reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    public static class UIDefine
    {
        /// <summary>
        /// 界面名称：与 UIConfig 中的配置一一对应
        /// </summary>
        public enum Name
        {
            SceneLoading,
            PrivateAgreement,
            /// <summary>
            /// OpenMessageBoxCommand computes MessageBox plus index plus one, so MessageBox through
            /// MessageBoxConnection must stay consecutive and in this order.
            /// </summary>
            MessageBox,
            MessageBox1,
            MessageBox2,
            MessageBox3,
            MessageTextBox,
            MessageBoxBuy,
            MessageBoxConnection,
            IdiomMain,
            IdiomFillInTheBlank,
            IdiomFillInTheBlankSuccess,
            IdiomGetSomethingSuccess,
            IdiomGetTiLi,
            IdiomReward,
            IdiomRoleLevelUp,
            IdiomXunXian,
            IdiomXianYouInfo,
            IdiomXianYouTuJian,
            IdiomActivity,
            IdiomTiaoZhan,
            IdiomTiaoZhanMain,
            IdiomGetTiShi,
            IdiomXiuLian,
            IdiomXiuLianExplain,
            IdiomXiuLianCloseTiShi,
            IdiomXiuLianEnd,
            IdiomDianGu,
            IdiomDianGuInfo,
            RedPacketTiXian,
            ChipMain,
        }

        public enum OpenType
        {
            /// <summary>
            /// Opening a FullScreen view hides all open views, and closing it triggers reopening of
            /// the ones it covered.
            /// </summary>
            FullScreen,
            PopUp,
        }

        /// <summary>
        /// 关闭后缓存的秒数
        /// </summary>
        public enum CacheType
        {
            /// <summary>
            /// Each value is a number of seconds; None means no caching time.
            /// </summary>
            None = 0,
        }

        /// <summary>
        /// 已加载的界面：视图类型和预制体
        /// </summary>
        public static readonly Dictionary<Name, KeyValuePair<Type, GameObject>> NameDefineDict =
            new Dictionary<Name, KeyValuePair<Type, GameObject>>();
    }
}
