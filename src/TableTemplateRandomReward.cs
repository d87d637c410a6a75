/*
 * Table row for random rewards with an item, a count and a weight. Importing each row adds its
 * weight to a static WeightTotal shared by all rows. For example, rows with weights 10, 30 and 60
 * leave a total of 100.
 */
using System;
using com.bribevex.Common;
using IFix;

public class TableTemplateRandomReward : TableTemplateBase
{
    public int ItemId;

    public float Count;

    public int Weight;

    public static int WeightTotal;

    public TableTemplateRandomReward(int lineIndex) : base(lineIndex)
    {
    }

    public override void MapData(ITableSerializer s)
    {
        if (WrappersManagerImpl.IsPatched(175))
        {
            WrappersManagerImpl.GetPatch(175).__Gen_Wrap_0(this, s);
            return;
        }
        // Base columns are read first, then ItemId, Count and Weight in that order, which must
        // match the table's column order.
        base.MapData(s);
        s.Parse(LineIndex, ref this.ItemId);
        s.Parse(LineIndex, ref this.Count);
        s.Parse(LineIndex, ref this.Weight);
    }

    public override void PostImportData()
    {
        if (WrappersManagerImpl.IsPatched(178))
        {
            WrappersManagerImpl.GetPatch(178).__Gen_Wrap_1(this);
            return;
        }
        // Nothing here resets the sum, so it grows with every row imported since it was last set.
        TableTemplateRandomReward.WeightTotal += this.Weight;
    }
}
