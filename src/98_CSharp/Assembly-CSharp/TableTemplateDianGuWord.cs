using System.Collections.Generic;
using com.bribevex.Common;

public class TableTemplateDianGuWord : TableTemplateBase
{
    public string Idiom;

    public static readonly List<TableTemplateDianGuWord> IdiomDianGuList = new List<TableTemplateDianGuWord>();

    public TableTemplateDianGuWord(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
        s.Parse(LineIndex, ref this.Idiom);
    }

    public override void PostImportData()
    {
        IdiomDianGuList.Add(this);
    }
}
