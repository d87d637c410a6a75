/*
 * Reads one table row column by column: each Parse fills value from the next column of row
 * lineIndex and returns the serializer, so calls chain in column order. SkipField passes over a
 * column. The generic overloads also take a default of the same type. DataManager builds a row
 * only when CheckRow accepts it, and RowCount bounds lineIndex.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 表格行的解析器：按列的顺序逐个读出字段
    /// </summary>
    public interface ITableSerializer
    {
        int RowCount { get; }
        ITableSerializer Parse(int lineIndex, ref int value);
        ITableSerializer Parse(int lineIndex, ref uint value);
        ITableSerializer Parse(int lineIndex, ref bool value);
        ITableSerializer Parse(int lineIndex, ref long value);
        ITableSerializer Parse(int lineIndex, ref ulong value);
        ITableSerializer Parse(int lineIndex, ref float value);
        ITableSerializer Parse(int lineIndex, ref string value);
        ITableSerializer Parse(int lineIndex, ref string[] value);
        ITableSerializer Parse(int lineIndex, ref int[] value);
        ITableSerializer Parse(int lineIndex, ref float[] value);
        ITableSerializer Parse(int lineIndex, ref Vector2 value);
        ITableSerializer Parse(int lineIndex, ref Vector3 value);
        ITableSerializer Parse(int lineIndex, ref Vector4 value);
        ITableSerializer Parse(int lineIndex, ref Color value);
        ITableSerializer Parse<T>(int lineIndex, ref T value, T defualtEnumValue);
        ITableSerializer Parse<T>(int lineIndex, ref T[] value, T defualtEnumValue);
        void SkipField(int lineIndex);
        bool CheckRow(int lineIndex);
    }
}
