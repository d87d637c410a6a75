/*
 * A role table row keyed by IdiomYangChengType: MapData reads six columns. PostImportData files
 * each row into three static lookups: a list per Type, PLAYER rows by Level, and rows with a
 * positive FinishLevel by FinishLevel in ascending order.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;

public class TableTemplateRole : TableTemplateBase
{
    public IdiomYangChengType Type;

    public int Level;

    public int FinishLevel;

    public string Name;

    public string ChangJingBg;

    public string PsIcon;

    public static readonly Dictionary<IdiomYangChengType, List<TableTemplateRole>> RoleTemplates = new Dictionary<IdiomYangChengType, List<TableTemplateRole>>();

    /// <summary>
    /// Holds PLAYER rows only; a later row with the same Level replaces an earlier one.
    /// </summary>
    public static readonly Dictionary<int, TableTemplateRole> RoleLevelTemplates = new Dictionary<int, TableTemplateRole>();

    /// <summary>
    /// Holds rows of every Type, sorted so iteration runs from the lowest FinishLevel up; e.g. 30,
    /// 10, 20 iterate as 10, 20, 30. A repeated FinishLevel keeps the last row.
    /// </summary>
    public static readonly SortedDictionary<int, TableTemplateRole> RoleFinishLevelTemplates = new SortedDictionary<int, TableTemplateRole>();

    public TableTemplateRole(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
        s.Parse(LineIndex, ref this.Type, TypeUtils.GetEnumInvalid<IdiomYangChengType>());
        s.Parse(LineIndex, ref this.Level);
        s.Parse(LineIndex, ref this.FinishLevel);
        s.Parse(LineIndex, ref this.Name);
        s.Parse(LineIndex, ref this.ChangJingBg);
        s.Parse(LineIndex, ref this.PsIcon);
    }

    public override void PostImportData()
    {
        List<TableTemplateRole> templates;
        if (!RoleTemplates.TryGetValue(this.Type, out templates))
        {
            templates = new List<TableTemplateRole>();
            RoleTemplates.Add(this.Type, templates);
        }
        templates.Add(this);
        if (this.Type == IdiomYangChengType.PLAYER)
        {
            RoleLevelTemplates[this.Level] = this;
        }
        // 起始的行（FinishLevel 0）不是要达成的目标
        if (this.FinishLevel > 0)
        {
            RoleFinishLevelTemplates[this.FinishLevel] = this;
        }
    }
}
