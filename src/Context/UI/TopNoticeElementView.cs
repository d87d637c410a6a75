/*
 * Holds the injected nodes of a top notice entry: the icon, border and img_zhenYing images, the
 * name, VIP and content texts, and the JionButton listener.
 */
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;
using Transform = UnityEngine.Transform;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    public class TopNoticeElementView : AutoInjectUI
    {
        #region 节点

        [AutoUIInject]
        public Image img_icon;

        [AutoUIInject]
        public Image img_border;

        [AutoUIInject]
        public Image img_zhenYing;

        [AutoUIInject]
        public Text txt_name;

        [AutoUIInject]
        public Text txt_vip;

        [AutoUIInject]
        public Text txt_content;

        [AutoUIInject]
        public EventTriggerListener JionButton;

        #endregion
        
        /// <summary>
        /// Sets only the content text; the icon, name, VIP and other nodes keep whatever they
        /// already show.
        /// </summary>
        public void InitUiInfo(string content)
        {
            txt_content.text = content;
        }
    }
}
