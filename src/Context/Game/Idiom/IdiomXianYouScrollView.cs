/*
 * Lays out the owned XianYou ids from IdiomModel.GodFriends as rows of two slots each and lets one
 * random visible figure show a speech bubble. ElementCount, RefreshXianYou and
 * IdiomXianYouElementView.Refresh share the row count and the row-to-friend mapping. Rows 0 to 4
 * hold friends 1 to 5 in slot 0 and friends 6 to 10 in slot 1, while later rows hold two
 * consecutive friends. RefreshXianYou stores the chosen 1-based friend number in SayIndex and
 * refreshes that row. The element view then places, fills and voices the bubble and hides it after
 * a delay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Spine.Unity;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXianYouScrollView : UIScrollElementView
    {
        private List<int> _godFriends;
        /// <summary>
        /// A value of -1 makes element refreshes leave the bubbles as they are. Any other value
        /// hides every bubble except the one for that friend number.
        /// </summary>
        public int SayIndex;

        public IdiomXianYouScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate = null) : base(elementViewTransform, onClickDelegate) { }

        public void Init()
        {
            // Must run before anything else, since ElementCount reads _godFriends.
            _godFriends = IdiomModel.Instance.GodFriends;
            InitUIWrapContent();
        }

        public void RefreshXianYou()
        {
            var scrollbarValue = GetScrollbarValue();
            // The candidate rows follow the scroll position. With 7 rows and a value of 0.5,
            // minIndex is floor(0.5 * 6) = 3 and maxIndex is min(8, 6) = 6. A value of exactly 1
            // starts five rows before the end instead.
            var minIndex = scrollbarValue == 1 ? Mathf.Max(0, ElementCount() - 5) : Mathf.FloorToInt(scrollbarValue * (ElementCount() - 1));
            var maxIndex = Mathf.Min(minIndex + 5, ElementCount() - 1);
            int index = UnityEngine.Random.Range(minIndex, maxIndex + 1);
            int index1 = UnityEngine.Random.Range(0, 2);
            // This uses the same mapping as the element view: row 2 slot 1 gives friend 8, and row
            // 5 slot 0 gives friend 11. If that slot lies past the end of the list, no bubble
            // appears this round.
            if (index < 5)
            {
                SayIndex = index + 1 + 5 * index1;
            }
            else
            {
                SayIndex = 2 * index + index1 + 1;
            }
            Refresh(index);
        }

        public override string GetElementPrefabResourcePath()
        {
            return PathUtils.IdiomXianYouElementViewResourcePath;
        }

        public override int ElementCount()
        {
            if (_godFriends.Count == 0)
                return 0;
            // Up to ten friends fill at most five rows, with slot 1 holding friends 6 to 10, so 7
            // friends give 5 rows. Above ten, two friends go in each row, rounded up: 13 friends
            // give 7 rows, and the last row holds only friend 13. Below five, the modulo leaves
            // the count unchanged.
            if (_godFriends.Count > 10)
                return (int)Mathf.Ceil(MathUtils.SafeDivideFloat(_godFriends.Count, 2f));
            return _godFriends.Count < 5 ? _godFriends.Count % 5 : 5;
        }

        public override void OnInitializeElement(GameObject go, int elementIndex)
        {
            if (null == go || elementIndex < 0 || elementIndex >= ElementCount())
                return;

            var view = go.TouchAutoInjectUI<IdiomXianYouElementView>();
            view.Refresh(_godFriends, elementIndex, this);
        }

        /// <summary>
        /// Each slot's parts are injected as arrays indexed by the slot number i used in Refresh.
        /// </summary>
        private class IdiomXianYouElementView : AutoInjectUI
        {
            [AutoUIInject("Element?", 1, 2)]
            public EventTriggerListener[] ClickSelects;

            [AutoUIInject("Element?/Player", 1, 2)]
            public SkeletonGraphic[] PlayerSpine;

            [AutoUIInject("Element?/Yun", 1, 2)]
            public Image[] Yun;

            [AutoUIInject("Element?/QiPao", 1, 2)]
            public GameObject[] QiPao;

            [AutoUIInject("Element?/QiPao/QiPaoBg", 1, 2)]
            public RectTransform[] QiPaoBg;

            [AutoUIInject("Element?/QiPao/QiPaoBg/Value", 1, 2)]
            public Text[] Say;

            public void Refresh(List<int> templateIds, int index, IdiomXianYouScrollView view)
            {
                for (int i = 0; i < ClickSelects.Length; i++)
                {
                    int elementIndex = 0;
                    if (index < 5)
                    {
                        elementIndex = index + 1 + 5 * i;
                    }
                    else
                    {
                        elementIndex = 2 * index + i + 1;
                    }
                    // elementIndex is 1-based. A slot past the list is hidden and the loop stops
                    // there.
                    bool isActive = elementIndex <= templateIds.Count;
                    GameObjectHelper.SetActiveSilent(ClickSelects[i].gameObject, isActive);
                    if (!isActive)
                        break;
                    var id = templateIds[elementIndex - 1];
                    var template = ManagerMediator.DataManager.GetTableData<TableTemplateGodFriends>(id);
                    if (view.SayIndex != -1)
                    {
                        XianYouSay(i, elementIndex, view.SayIndex, template, templateIds.Count);
                    }
                    IdiomModel.Instance.SetIdiomXianYouSpine(PlayerSpine[i], template.RenWu);
                    // The delegate is replaced on each refresh, and a click opens the catalogue
                    // view whichever friend was tapped.
                    ClickSelects[i].OnClickDelegate = (go, data) =>
                    {
                        UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomXianYouTuJian});
                    };
                }
            }

            private void XianYouSay(int i, int elementIndex, int sayIndex, TableTemplateGodFriends template, int count)
            {
                GameObjectHelper.SetActiveSilent(QiPao[i], elementIndex == sayIndex);
                if (elementIndex == sayIndex)
                {
                    // Friend 1 shifts to x 72. Friend 10 shifts to -72 when there are exactly ten
                    // friends, and above ten so does any friend in the last row (with 14: friends
                    // 13 and 14; with 13: only 13). All others use 0.
                    if (sayIndex == 1)
                    {
                        QiPaoBg[i].localPosition = new Vector2(72, QiPaoBg[i].localPosition.y);
                    }
                    else if ((sayIndex == 10 && count == 10) || (sayIndex > 10 && (sayIndex == count || (count % 2 == 0 && sayIndex == count - 1))))
                    {
                        QiPaoBg[i].localPosition = new Vector2(-72, QiPaoBg[i].localPosition.y);
                    }
                    else
                    {
                        QiPaoBg[i].localPosition = new Vector2(0, QiPaoBg[i].localPosition.y);
                    }

                    // The second line is used only when it is picked and not empty; otherwise
                    // index resets to 0 so the audio matches the shown line.
                    var index = UnityEngine.Random.Range(0, 2);
                    var word1 = LanguageManager.ToContent(template.SaySomemthingId[0]);
                    var word2 = LanguageManager.ToContent(template.SaySomemthingId[1]);
                    if (index == 1 && !string.IsNullOrEmpty(word2))
                    {
                        Say[i].text = word2;
                    }
                    else
                    {
                        Say[i].text = word1;
                        index = 0;
                    }
                    // The bubble background is the text's preferred height plus 40.
                    Say[i].rectTransform.sizeDelta = new Vector2(Say[i].rectTransform.sizeDelta.x, Say[i].preferredHeight);
                    QiPaoBg[i].sizeDelta = new Vector2(QiPaoBg[i].sizeDelta.x, Say[i].rectTransform.sizeDelta.y + 40);
                    if (template.SaySomemthingAudionId[index] != TypeUtils.GetEnumInvalid<AudioId>())
                    {
                        ManagerMediator.AudioManager.PlayAudio(template.SaySomemthingAudionId[index]);
                    }

                    // i is a parameter of this call, so the delayed action hides the same slot
                    // after the delay of 5.
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        GameObjectHelper.SetActiveSilent(QiPao[i], false);
                    }, 5, "XianYouSay");
                }
            }
        }
    }
}
