/*
 * A row grouped by Type: MapData reads five strings, an int array and an AudioId array.
 * PostImportData adds each row's TemplateId to GodFriendsTemplates and, for the first row of each
 * Type, records that row's index in the list.
 */
using System.Collections.Generic;
using com.bribevex.Common;

public class TableTemplateGodFriends : TableTemplateBase
{
    public string Type;

    public string TypeName;

    public string RenWu;

    public string RenWuName;

    public string RenWuDesc;

    public int[] SaySomemthingId;

    public AudioId[] SaySomemthingAudionId;

    public static readonly List<int> GodFriendsTemplates = new List<int>();

    /// <summary>
    /// E.g. Types A, A, B imported in that order map A to 0 and B to 2; later rows of a Type leave
    /// the entry alone.
    /// </summary>
    public static readonly Dictionary<string, int> GodFriendsTypeShowTitleIndexDic = new Dictionary<string, int>();

    public TableTemplateGodFriends(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
        s.Parse(LineIndex, ref this.Type);
        s.Parse(LineIndex, ref this.TypeName);
        s.Parse(LineIndex, ref this.RenWu);
        s.Parse(LineIndex, ref this.RenWuName);
        s.Parse(LineIndex, ref this.RenWuDesc);
        s.Parse(LineIndex, ref this.SaySomemthingId);
        s.Parse(LineIndex, ref this.SaySomemthingAudionId, TypeUtils.GetEnumInvalid<AudioId>());
    }

    public override void PostImportData()
    {
        if (!GodFriendsTypeShowTitleIndexDic.ContainsKey(this.Type))
        {
            GodFriendsTypeShowTitleIndexDic.Add(this.Type, GodFriendsTemplates.Count);
        }
        GodFriendsTemplates.Add(this.TemplateId);
    }
}
