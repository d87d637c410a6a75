/*
 * A row whose MapData reads Icon and then Desc after the base columns.
 */
using com.bribevex.Common;

public class TableTemplatePhoneSign : TableTemplateBase
{
    public string Icon;

    public string Desc;

    public TableTemplatePhoneSign(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
        s.Parse(LineIndex, ref this.Icon);
        s.Parse(LineIndex, ref this.Desc);
    }
}
