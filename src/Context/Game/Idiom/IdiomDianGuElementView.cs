/*
 * Renders one idiom card in the DianGu collection grid. Refresh looks up the player's record for
 * the template id in the IdiomModel dictionary. It colours each character by whether its owned
 * count is positive, shows the activation icon once the card is collected, and shows Status when
 * every character is owned. Clicking the card opens the info panel with this template and the
 * parent view.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomDianGuElementView : SDK.UI.AutoInjectUI
    {
        /// <summary>
        /// The refresh loop indexes WordBgs, Words, the template's Idiom and the record's WordNums
        /// with the same i. All four must have at least Words.Length entries.
        /// </summary>
        [AutoUIInject("Words/Word?", 1, 4)]
        public Image[] WordBgs;

        [AutoUIInject("Words/Word?/Value", 1, 4)]
        public Text[] Words;

        [AutoUIInject()]
        public Image JiHuo;

        [AutoUIInject()]
        public GameObject Status;

        [AutoUIInject(true)]
        public SDK.UI.EventTriggerListener Click;

        private TableTemplateDianGuWord _template;
        private RoleSetting.IdiomDianGuData _data;
        private IdiomDianGuUIView _view;

        public void Refresh(TableTemplateDianGuWord template, IdiomDianGuUIView view)
        {
            _template = template;
            _view = view;
            _data = null;
            var idiomDianGuData = Singleton<IdiomModel>.Instance.IdiomActivity.IdiomDianGuDictionary;
            bool isCollected = false; // 是否收集
            // This starts true and is cleared when there is no record or when any count is zero or
            // less. Status therefore appears only when a record exists and every count is
            // positive.
            bool isDirectCollected = true; // 是否直接可以收集
            if (idiomDianGuData.ContainsKey(_template.TemplateId))
            {
                _data = idiomDianGuData[_template.TemplateId];
                isCollected = _data.IsCollected;
                for (int i = 0; i < _data.WordNums.Count; i++)
                {
                    if (_data.WordNums[i] <= 0)
                        isDirectCollected = false;
                }
            }
            else
                isDirectCollected = false;
            for (int i = 0; i < Words.Length; i++)
            {
                // With no record, every background is hidden and every character is gray. With a
                // record, a count above zero enables the background and turns the text black. For
                // example, counts {2,0,1,1} leave only the second character gray and without a
                // background.
                WordBgs[i].enabled = !(_data == null || _data.WordNums[i] <= 0);
                Words[i].text = _template.Idiom[i].ToString();
                Words[i].color = _data != null && _data.WordNums[i] > 0 ? Color.black : Color.gray;
            }
            SDK.GameObjectHelper.SetActiveSilent(JiHuo.gameObject, isCollected);
            if (isCollected)
                SDK.RSpriteLoader.SetSprite(JiHuo, Singleton<IdiomModel>.Instance.IdiomActivity.DianGuIcon(_template.Icon), false);
            SDK.GameObjectHelper.SetActiveSilent(Status, isDirectCollected);
            // The delegate is replaced rather than added on each Refresh, so a reused element
            // opens info for its latest template. The lambda reads the _template and _view fields
            // when clicked.
            Click.OnClickDelegate = (GameObject go, PointerEventData data) =>
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                {
                    UIName = UIDefine.Name.IdiomDianGuInfo,
                    ShowParams = new object[] { _template, _view }
                });
            };
        }
    }
}
