/*
 * Fills the turntable slots from the ZhuanPan table. Each row's TemplateId picks a slot, its
 * ItemId supplies the icon and its Count becomes the label.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomTurntableElementView : UIElementView
    {
        public IdiomTurntableElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        [AutoUIInject("Matters/MatterIconView?/Icon", 0, 8)]
        public Image[] Icons;
        [AutoUIInject("Matters/MatterIconView?/Name", 0, 8)]
        public Text[] Names;

        public void Init()
        {
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateZhuanPan>(tableRow =>
            {
                // TemplateId is 1-based, so template 1 fills slot 0. A row whose item has no table
                // row leaves its slot unchanged.
                var i = tableRow.TemplateId - 1;
                var item = ManagerMediator.DataManager.GetTableData<TableTemplateItem>(tableRow.ItemId);
                if(item == null)
                {
                    return;
                }
                // Slot index 3 shows the big red packet sprite instead of the item icon, and the
                // last argument is false only for that slot.
                RSpriteLoader.SetSprite(Icons[i], i == 3 ? SpriteId.Image_ZhuanPan_DaHongBao : item.BigSpriteId, i != 3);
                LanguageManager.SetText(Names[i], tableRow.Count.ToString());
            });
        }
    }
}
