/*
 * Fills one cell of the XianYou catalogue from a template id, where -1 marks an empty cell that is
 * hidden. A cell shows its type's header only at the index stored for that type in
 * showTitleIndexDic. It shows an opened or a locked face as IdiomModel reports. For opened entries
 * it shows either the owned Spine figure or the icon. The Content offset and the click action that
 * opens the detail view come from the same data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK.UI;
using com.bribevex.SDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using Spine.Unity;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXianYouTuJianElementView : AutoInjectUI
    {
        [AutoUIInject]
        public GameObject Title;

        [AutoUIInject("Title/Value")]
        public Text LeiXing;

        [AutoUIInject("Content/Bg")]
        public EventTriggerListener ClickSelect;

        [AutoUIInject("Content/WeiKaiFang")]
        public GameObject WeiKaiFang;

        [AutoUIInject("Content/KaiFang")]
        public GameObject KaiFang;

        [AutoUIInject("Content/KaiFang/Name/Value")]
        public Text Name;

        [AutoUIInject("Content/KaiFang/NoXianYou")]
        public Image NoXianYou;

        [AutoUIInject("Content/KaiFang/HaveXianYou")]
        public GameObject HaveXianYou;

        [AutoUIInject("Content/KaiFang/HaveXianYou/Player")]
        public SkeletonGraphic PlayerSpine;

        [AutoUIInject]
        public RectTransform UpPos;

        [AutoUIInject]
        public RectTransform DownPos;

        [AutoUIInject]
        public RectTransform Content;

        public void Refresh(int templateId, Dictionary<string, int> showTitleIndexDic, int maxPerLine, int index)
        {
            // -1 entries are padding in the template list and are hidden without a table lookup.
            if (templateId == -1)
            {
                GameObjectHelper.SetActiveSilent(gameObject, false);
                return;
            }
            var template = ManagerMediator.DataManager.GetTableData<TableTemplateGodFriends>(templateId);

            GameObjectHelper.SetActiveSilent(gameObject, true);
            // The template's Type must be a key of the dictionary, or the indexer throws.
            int showIndex = showTitleIndexDic[template.Type];
            bool isShow = showIndex == index;
            GameObjectHelper.SetActiveSilent(Title, isShow);
            if (isShow)
            {
                LeiXing.text = template.TypeName;
            }
            bool isKaiFang = IdiomModel.Instance.IsKaiFangIdiomXianYou(template.Type, template.RenWu);
            GameObjectHelper.SetActiveSilent(KaiFang, isKaiFang);
            GameObjectHelper.SetActiveSilent(WeiKaiFang, !isKaiFang);
            bool isHave = false;
            if (isKaiFang)
            {
                Name.text = template.RenWuName;
                // Ownership is only checked for opened entries; for locked ones isHave stays
                // false.
                isHave = IdiomModel.Instance.GodFriends.Contains(template.TemplateId);
                GameObjectHelper.SetActiveSilent(NoXianYou.gameObject, !isHave);
                GameObjectHelper.SetActiveSilent(HaveXianYou.gameObject, isHave);
                if (isHave)
                {
                    IdiomModel.Instance.SetIdiomXianYouSpine(PlayerSpine, template.RenWu);
                }
                else
                {
                    IdiomModel.Instance.SetIdiomXianYouIcon(NoXianYou, template.Type, template.RenWu, "JianYing");
                }
            }
            // Cells with the header, or before header index + maxPerLine, use DownPos; later cells
            // use UpPos. With showIndex 8 and maxPerLine 4, index 11 goes down and index 12 goes
            // up. GetElementIndexFunc in the scroll view splits at the same boundary.
            Content.anchoredPosition = isShow || index < showIndex + maxPerLine ? DownPos.anchoredPosition : UpPos.anchoredPosition;

            // The delegate is assigned rather than added, so a reused cell acts only for its
            // latest template, and locked cells ignore clicks. The parameters follow the order
            // IdiomXianYouInfoUIView reads: template first, then the owned flag.
            ClickSelect.OnClickDelegate = (go, data) =>
            {
                if (!isKaiFang)
                    return;
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.IdiomXianYouInfo,
                    ShowParams = new object[] { template, isHave }
                });
            };
        }
    }
}
