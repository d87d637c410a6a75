using com.bribevex.Common;

public class TableTemplatePhoneSign : TableTemplateBase
{
    public TableTemplatePhoneSign(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
    }
}
