/*
 * A row whose MapData reads Icon, Name and ItemType in that order, passing ItemType's invalid
 * value from TypeUtils to Parse.
 */
using com.bribevex.Common;

public class TableTemplatePhoneDrawShow : TableTemplateBase
{
    public string Icon;

    public string Name;

    public ItemType ItemType;

    public TableTemplatePhoneDrawShow(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
        s.Parse(LineIndex, ref this.Icon);
        s.Parse(LineIndex, ref this.Name);
        s.Parse(LineIndex, ref this.ItemType, TypeUtils.GetEnumInvalid<ItemType>());
    }
}
