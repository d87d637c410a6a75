using com.bribevex.Common;

public class TableTemplatePhoneDrawShow : TableTemplateBase
{
    public TableTemplatePhoneDrawShow(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
    }
}
