/*
 * A message box text row: after the base columns, MapData reads Title, Content1, WarningContent,
 * ConfirmText and CancelText, in that order.
 */
using com.bribevex.Common;

public class TableTemplateMessageBox : TableTemplateBase
{
    public string Title;

    public string Content1;

    public string WarningContent;

    public string ConfirmText;

    public string CancelText;

    public TableTemplateMessageBox(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
        s.Parse(LineIndex, ref this.Title);
        s.Parse(LineIndex, ref this.Content1);
        s.Parse(LineIndex, ref this.WarningContent);
        s.Parse(LineIndex, ref this.ConfirmText);
        s.Parse(LineIndex, ref this.CancelText);
    }
}
