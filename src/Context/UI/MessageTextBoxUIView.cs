/*
 * Shows a scrollable list of warning lines chosen by a message type. InitAfterShow reads the type
 * from show parameter 0, falling back to Warning, and passes it to SetText. SetText looks up a
 * language id in LanguageIds, fetches that content and splits it on '|'. It puts one segment into
 * each warning Text, hides the ones left over and then re-sorts the children of Content.
 */
using System.Collections.Generic;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    public class MessageTextBoxUIView : UIBaseUIView
    {
        [AutoUIInject]
        public EventTriggerListener Quit;

        [AutoUIInject("Panel/Scroll View/Viewport/Content")]
        public RectTransform Content;

        [AutoUIInject("Panel/Scroll View/Viewport/Content/WarningTipText?", 0, 2)]
        public Text[] WarningTipTexts;

        public enum MessageTextBoxType
        {
            CenterCity,
            Warning,
            /// <summary>
            /// 名将招募
            /// </summary>
            MingJiang_Warning,

            /// <summary>
            /// 庄家宝藏
            /// </summary>
            ZhuangJiaConster_Warning,

            /// <summary>
            /// BOSS跨服军团战
            /// </summary>
            BossMaQiNuo_Warning,

            /// <summary>
            /// 坦克置换
            /// </summary>
            TankZhiHuan,

            /// <summary>
            /// 女神祈福
            /// </summary>
            NvShen,

            /// <summary>
            /// 积分兑换
            /// </summary>
            JiFenDuiHuan,

            /// <summary>
            /// 大世界活动
            /// </summary>
            World,

            /// <summary>
            /// 元帅
            /// </summary>
            YuanShuai,

            /// <summary>
            /// 阵营战
            /// </summary>
            ZhenYing,

            /// <summary>
            /// 特级置换
            /// </summary>
            TeJiZhiHuan,

            /// <summary>
            /// 反击战
            /// </summary>
            FanJiZhan,

            //备赛
            BeiSai,

            //跨服赛
            KuaFuSai,

            //战地排行
            ZhanDiRanking,

            //团购
            TuanXiao,

            /// <summary>
            /// 贾丽宁规则说明
            /// </summary>
            JiaLiNingGuiZeShuoMing,

            /// <summary>
            /// 贾丽宁产量增幅
            /// </summary>
            JiaLiNingChanLiangAdd,

            /// <summary>
            /// 战地军师
            /// </summary>
            BattlefieldAdviser,

            //四强争霸赛
            QuartetForHegemony
        }

        /// <summary>
        /// Maps each message type to the language id whose content SetText splits into lines.
        /// Several types share one id, for example CenterCity, YuanShuai and ZhenYing, so they show
        /// the same text.
        /// </summary>
        public static Dictionary<MessageTextBoxType, int> LanguageIds = new Dictionary<MessageTextBoxType, int>()
        {
            { MessageTextBoxType.CenterCity, 44025 },
            { MessageTextBoxType.Warning, 44007 },
            { MessageTextBoxType.MingJiang_Warning, 44008 },
            { MessageTextBoxType.ZhuangJiaConster_Warning, 44010 },
            { MessageTextBoxType.BossMaQiNuo_Warning, 44009 },
            { MessageTextBoxType.TankZhiHuan, 44011 },
            { MessageTextBoxType.NvShen, 44015 },
            { MessageTextBoxType.JiFenDuiHuan, 44012 },
            { MessageTextBoxType.World, 44013 },
            { MessageTextBoxType.YuanShuai, 44025 },
            { MessageTextBoxType.ZhenYing, 44025 },
            { MessageTextBoxType.TeJiZhiHuan, 44017 },
            { MessageTextBoxType.FanJiZhan, 44022 },
            { MessageTextBoxType.BeiSai, 44018 },
            { MessageTextBoxType.KuaFuSai, 44019 },
            { MessageTextBoxType.ZhanDiRanking, 44023 },
            { MessageTextBoxType.TuanXiao, 44024 },
            { MessageTextBoxType.JiaLiNingGuiZeShuoMing, 44026 },
            { MessageTextBoxType.JiaLiNingChanLiangAdd, 44027 },
            { MessageTextBoxType.BattlefieldAdviser, 44028 },
            { MessageTextBoxType.QuartetForHegemony, 44033 }
        };

        /// <summary>
        /// 显示时
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // Slot 0 holds the type; when no type is passed, the Warning text is shown.
            MessageTextBoxType type = ShowParams.GetParam<MessageTextBoxType>(0, MessageTextBoxType.Warning);
            SetText(type);
        }

        public void SetText(MessageTextBoxType type)
        {
            // An unmapped type logs an error and returns before any Text is touched, so the lines
            // from the previous call stay as they were.
            if (LanguageIds.ContainsKey(type)==false)
            {
                LogManager.LogError("LanguageIds not type: ",type, "  please add!!");
                return;
            }

            // Each '|'-separated segment becomes one line, matched to the Texts by position;
            // segments beyond the number of Texts are dropped.
            string[] arrays = LanguageManager.ToContent(LanguageIds[type]).Split('|');
            // For content "a|b" and three Texts, i=0 and i=1 receive "a" and "b" and are shown,
            // while i=2 is not written and is deactivated, so a stale line from an earlier type
            // disappears.
            for(int i = 0; i < WarningTipTexts.Length;i ++)
            {
                if(i < arrays.Length)
                {
                    LanguageManager.SetText(WarningTipTexts[i], arrays[i]);
                }

                WarningTipTexts[i].gameObject.SetActiveSilent(i < arrays.Length);
            }
            // Runs after the active flags change, so the children are positioned vertically again
            // with the new set of visible lines.
            Content.SortChildrenPositionVertically();
        }
    }
}
