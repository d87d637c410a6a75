/*
 * A channel row: after the base columns, MapData reads ChannelEnglishName and then LogUploadURI.
 */
using com.bribevex.Common;

public class TableTemplateChannel : TableTemplateBase
{
    public string ChannelEnglishName;

    public string LogUploadURI;

    public TableTemplateChannel(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
        s.Parse(LineIndex, ref this.ChannelEnglishName);
        s.Parse(LineIndex, ref this.LogUploadURI);
    }
}
