/*
 * A row with Idiom, PinYin, Explain, Source, DianGu and Icon strings, read by MapData in that
 * order; PostImportData appends every row to the static IdiomDianGuList.
 */
using System.Collections.Generic;
using com.bribevex.Common;

public class TableTemplateDianGuWord : TableTemplateBase
{
    public string Idiom;

    public string PinYin;

    public string Explain;

    public string Source;

    public string DianGu;

    public string Icon;

    /// <summary>
    /// The list keeps import order and holds one entry per row, duplicates included.
    /// </summary>
    public static readonly List<TableTemplateDianGuWord> IdiomDianGuList = new List<TableTemplateDianGuWord>();

    public TableTemplateDianGuWord(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
        s.Parse(LineIndex, ref this.Idiom);
        s.Parse(LineIndex, ref this.PinYin);
        s.Parse(LineIndex, ref this.Explain);
        s.Parse(LineIndex, ref this.Source);
        s.Parse(LineIndex, ref this.DianGu);
        s.Parse(LineIndex, ref this.Icon);
    }

    public override void PostImportData()
    {
        IdiomDianGuList.Add(this);
    }
}
