/*
 * A scene row with one column, NormalBgmAudioId, parsed with AudioId's invalid value from
 * TypeUtils.
 */
using com.bribevex.Common;

public class TableTemplateScene : TableTemplateBase
{
    public AudioId NormalBgmAudioId;

    public TableTemplateScene(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
        s.Parse(LineIndex, ref this.NormalBgmAudioId, TypeUtils.GetEnumInvalid<AudioId>());
    }
}
