/*
 * An item row: MapData reads Name, then BigSpriteId, passing SpriteId's invalid value from
 * TypeUtils to Parse.
 */
using com.bribevex.Common;

public class TableTemplateItem : TableTemplateBase
{
    public string Name;

    public SpriteId BigSpriteId;

    public TableTemplateItem(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
        s.Parse(LineIndex, ref this.Name);
        s.Parse(LineIndex, ref this.BigSpriteId, TypeUtils.GetEnumInvalid<SpriteId>());
    }
}
