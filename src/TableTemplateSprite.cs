/*
 * A sprite table row: MapData reads SpriteName and AtlasResourcePath, and PostImportData adds each
 * name to a private set that IsExist checks.
 */
using System.Collections.Generic;
using com.bribevex.Common;

public class TableTemplateSprite : TableTemplateBase
{
    public string SpriteName;

    public string AtlasResourcePath;

    /// <summary>
    /// Duplicate names collapse into one entry, and the default comparer is case-sensitive, so
    /// "Icon" and "icon" differ.
    /// </summary>
    private static readonly HashSet<string> SpriteNames = new HashSet<string>();

    public TableTemplateSprite(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        base.MapData(s);
        s.Parse(LineIndex, ref this.SpriteName);
        s.Parse(LineIndex, ref this.AtlasResourcePath);
    }

    public override void PostImportData()
    {
        SpriteNames.Add(this.SpriteName);
    }

    /// <summary>
    /// 图片表中是否有这个名字的图片
    /// </summary>
    public static bool IsExist(string spriteName)
    {
        return SpriteNames.Contains(spriteName);
    }
}
