/*
 * A weighted row read as ItemId, a float Count and Weight, in that order after the base columns;
 * it keeps no weight total.
 */
using com.bribevex.Common;

public class TableTemplateChouXianYou : TableTemplateBase
{
    public int ItemId;

    public float Count;

    public int Weight;

    public TableTemplateChouXianYou(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
        s.Parse(LineIndex, ref this.ItemId);
        s.Parse(LineIndex, ref this.Count);
        s.Parse(LineIndex, ref this.Weight);
    }
}
