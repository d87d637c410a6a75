/*
 * Reads typed field values from a table whose cells are ushort indexes into a shared string list,
 * one row at a time. Each row keeps its own column cursor. CheckRow resets that cursor to zero and
 * checks the row's width against the first row. Each Parse call then reads the cell under the
 * cursor, converts it and moves the cursor one column right, so fields must be parsed in column
 * order, and chained calls work because each returns the same instance. Empty cells give a
 * per-type fallback, conversion exceptions are logged and swallowed, and the cursor still advances
 * so later fields stay aligned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    public class TableSerializer : ITableSerializer
    {

        private string _fileName;
        /// <summary>
        /// Rows of cells, where each cell holds an index into _stringCache rather than the text
        /// itself. The first row's length sets the width every other row is checked against.
        /// </summary>
        private readonly List<List<ushort>> _fieldStrings;
        /// <summary>
        /// Text pool shared by all cells; a cell holding 5 reads _stringCache[5].
        /// </summary>
        private readonly List<string> _stringCache;
        /// <summary>
        /// One column cursor per row, indexed by row number, so rows can be parsed independently;
        /// each entry counts how many fields of that row have been consumed so far.
        /// </summary>
        private int[] _currentColumns;

        public int RowCount
        {
            // A null table counts as zero rows instead of throwing.
            get { return (null == _fieldStrings) ? 0 : _fieldStrings.Count; }
        }

        private int ColumnCount
        {
            // Width comes from row 0 only, and a null or empty table gives 0, which makes every
            // cursor check in PreSetCheckEmpty fail.
            get { return (null != _fieldStrings && _fieldStrings.Count > 0 && null != _fieldStrings[0]) ? _fieldStrings[0].Count : 0; }
        }

        /// <summary>
        /// Stores the table and cache references as given; nothing here copies or validates them.
        /// </summary>
        public TableSerializer(string fileName, List<List<ushort>> tableContent, List<string> stringCache)
        {
            _fileName = fileName;
            _fieldStrings = tableContent;
            // Sized from RowCount after _fieldStrings is assigned. Swapping these two lines would
            // size it from a null table, giving an empty array on which every cursor access
            // throws. Rows added to the list after construction have no cursor.
            _currentColumns = new int[RowCount];
            _stringCache = stringCache;
        }

        ///////////////////////////////////

        public ITableSerializer Parse(int lineIndex, ref int value)
        {
            // Each overload forwards to the matching private Set, which consumes exactly one
            // column of the row, then returns this so a record's fields can be read in one chained
            // expression.
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref uint value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref bool value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref long value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref ulong value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref float value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref string value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref string[] value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref int[] value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref float[] value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref Vector2 value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref Vector3 value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref Vector4 value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref Color value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        /// <summary>
        /// Meant for enums. The third argument is both the starting value and the fallback for
        /// empty or unparsable cells; for a non-enum T the result is that fallback and the column
        /// is still consumed.
        /// </summary>
        public ITableSerializer Parse<T>(int lineIndex, ref T value, T defualtEnumValue)
        {
            Set(lineIndex, ref value, defualtEnumValue);
            return this;
        }

        /// <summary>
        /// Array form of the enum reader: the cell is a '|'-separated list and each piece becomes
        /// one element.
        /// </summary>
        public ITableSerializer Parse<T>(int lineIndex, ref T[] value, T defualtEnumValue)
        {
            Set(lineIndex, ref value, defualtEnumValue);
            return this;
        }

        /// <summary>
        /// Advances the cursor without reading, for columns the caller does not need; leaving it
        /// out would shift every later field one column left.
        /// </summary>
        public void SkipField(int lineIndex)
        {
            EndParseColumn(lineIndex);
        }

        public bool CheckRow(int lineIndex)
        {
            // Rewinds the row's cursor to column 0, so this must run before a row's fields are
            // parsed, and again before re-reading the same row.
            _currentColumns[lineIndex] = 0;
            if (lineIndex < 0 || lineIndex >= _fieldStrings.Count)
            {
                LogManager.LogError("table[", _fileName, "] _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex]
                    , "], max row count[", _fieldStrings.Count, "]");
                return false;
            }

            // Example: if row 0 has 5 cells and this row has 4, the check fails with an error
            // logged. The cursor is moved to 1 before returning false.
            if (_fieldStrings[lineIndex].Count != ColumnCount)
            {
                LogManager.LogError("table[", _fileName, "] row[", lineIndex, "], column count[", _fieldStrings[lineIndex].Count, "], max column count[", ColumnCount, "]");
                EndParseColumn(lineIndex);
                return false;
            }

            return true;
        }

        private bool PreSetCheckEmpty(int lineIndex, ref string subString)
        {
            // The cursor must fit both the table width and this row's own length. Rows can differ
            // in width when CheckRow was skipped or failed, so either bound alone could be
            // exceeded.
            if (_currentColumns[lineIndex] < 0 || _currentColumns[lineIndex] >= ColumnCount
                || _currentColumns[lineIndex] >= _fieldStrings[lineIndex].Count)
            {
                LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), "] line[", lineIndex, "], column[", _currentColumns[lineIndex], "], max column count[", ColumnCount, "]");
                return false;
            }

            // Two-step lookup: the cell gives an index and the cache gives the text. Returning
            // false for an empty string is what sends empty cells to each Set's fallback.
            // Out-of-range cursors take the same path but also log.
            subString = _stringCache[_fieldStrings[lineIndex][_currentColumns[lineIndex]]];
            if (string.IsNullOrEmpty(subString))
                return false;

            return true;
        }

        /// <summary>
        /// Pattern shared by the Set methods below: fetch the cell, fall back when empty, convert,
        /// log any exception, and in finally advance the cursor once whatever happened. If
        /// conversion throws, value keeps whatever the caller passed in.
        /// </summary>
        private void Set(int lineIndex, ref int value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // An empty int cell reads as -1, unlike long, ulong and float, which read as
                    // 0.
                    value = -1;
                    return;
                }

                value = StringUtils.ToInt(subString);
            }
            catch (Exception e)
            {
                // The cursor still points at the failing column here because finally runs after
                // the catch, so the logged row and column locate the bad cell.
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref uint value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // uint.MaxValue is the unsigned counterpart of the -1 used for an empty int
                    // cell.
                    value = uint.MaxValue;
                    return;
                }

                value = StringUtils.ToUInt(subString);
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref bool value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // Bool is the only scalar reader that logs an empty cell as an error.
                    // subString is still empty at this point, so the log shows no text after
                    // "string:".
                    LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] string:", subString);
                    value = false;
                    return;
                }

                value = StringUtils.ToBool(subString);
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref long value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // An empty long cell reads as 0, so a real 0 and a missing value look the same
                    // to the caller.
                    value = 0;
                    return;
                }

                value = StringUtils.ToLong(subString);
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref ulong value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = 0;
                    return;
                }

                value = StringUtils.ToULong(subString);
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref float value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // An empty float cell reads as 0.
                    value = 0;
                    return;
                }

                value = StringUtils.ToFloat(subString);
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref double value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = 0;
                    return;
                }

                // The cell text is converted with ToFloat, and an empty cell gives 0 as in the
                // float reader.
                value = StringUtils.ToFloat(subString);
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref string value)
        {
            try
            {
                // PreSetCheckEmpty writes the cell text straight into value, so on success nothing
                // more is needed. An empty or out-of-range cell is replaced with string.Empty
                // rather than left null.
                if (!PreSetCheckEmpty(lineIndex, ref value))
                {
                    value = string.Empty;
                    return;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref string[] value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = new string[] { };
                    return;
                }

                // Splitting on '|' keeps empty pieces: "a||b" gives three items with an empty
                // middle one, and "a|" gives "a" and "".
                value = subString.Split("|".ToCharArray());
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref int[] value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = new int[] { };
                    return;
                }

                // Uses the same '|' separator as the other list and vector columns; an empty cell
                // gives a zero-length array rather than null.
                value = StringUtils.ToIntArray(subString, "|");
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref float[] value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = new float[] { };
                    return;
                }

                string[] strings = subString.Split("|".ToCharArray());
                value = new float[strings.Length];
                for (int i = 0; i < strings.Length; ++i)
                {
                    // Empty pieces are logged but still handed to ToFloat, so the array length
                    // matches the piece count; "1.5||2" gives three entries.
                    if (string.IsNullOrEmpty(strings[i]))
                        LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "]");
                    value[i] = StringUtils.ToFloat(strings[i]);
                }
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref Vector2 value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = Vector2.zero;
                    return;
                }

                string[] strings = subString.Split("|".ToCharArray());
                // The exact piece count is required. "1|2|" splits into three pieces, so a
                // trailing separator makes the cell invalid and yields Vector2.zero with an error
                // logged.
                if (2 != strings.Length)
                {
                    LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " is not a Vector2 in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex] + "]");
                    value = Vector2.zero;
                    return;
                }

                value = new Vector2(StringUtils.ToFloat(strings[0]), StringUtils.ToFloat(strings[1]));
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref Vector3 value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = Vector3.zero;
                    return;
                }

                string[] strings = subString.Split("|".ToCharArray());
                // Same rule with three pieces; the Color reader goes through this overload.
                if (3 != strings.Length)
                {
                    LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " is not a Vector3 in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex] + "]");
                    value = Vector3.zero;
                    return;
                }

                value = new Vector3(StringUtils.ToFloat(strings[0]), StringUtils.ToFloat(strings[1]), StringUtils.ToFloat(strings[2]));
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref Vector4 value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = Vector4.zero;
                    return;
                }

                string[] strings = subString.Split("|".ToCharArray());
                // Same rule with four pieces; "1|2|3" is rejected and gives Vector4.zero.
                if (4 != strings.Length)
                {
                    LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " is not a Vector4 in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex] + "]");
                    value = Vector4.zero;
                    return;
                }

                value = new Vector4(StringUtils.ToFloat(strings[0]), StringUtils.ToFloat(strings[1]), StringUtils.ToFloat(strings[2]), StringUtils.ToFloat(strings[3]));
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref Color value)
        {
            try
            {
                // This starting value survives only if the nested Set throws inside its own try,
                // where the exception is logged and swallowed. Each channel then becomes 1/255.
                Vector3 vector3Value = Vector3.one;
                // The nested Set already advances the cursor in its finally, which is why this
                // method has none of its own. Adding one would consume two columns per colour.
                Set(lineIndex, ref vector3Value);

                // Cells hold channel values from 0 to 255, so "255|128|0" becomes r=1, g≈0.502,
                // b=0. Alpha is never written and keeps the caller's value. An empty cell gives
                // black with alpha unchanged.
                vector3Value *= 1f / 255f;
                value.r = vector3Value.x;
                value.g = vector3Value.y;
                value.b = vector3Value.z;
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
        }

        private void Set<T>(int lineIndex, ref T value, T defualtEnumValue)
        {
            try
            {
                // Assigned before any check so every early return yields the fallback.
                value = defualtEnumValue;
                if (!typeof(T).IsEnum)
                    return;

                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                    return;

                // ToEnum gets the same fallback for text that names no member.
                value = StringUtils.ToEnum<T>(subString, defualtEnumValue);
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set<T>(int lineIndex, ref T[] value, T defualtEnumValue)
        {
            try
            {
                string subString = string.Empty;
                // Emptiness is checked before the enum test, so an empty cell yields an empty
                // array even for a non-enum T. A non-empty cell with a non-enum T returns without
                // assigning and leaves value as passed in.
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = new T[] { };
                    return;
                }

                if (!typeof(T).IsEnum)
                    return;

                string[] strings = subString.Split("|".ToCharArray());
                value = new T[strings.Length];
                for (int i = 0; i < strings.Length; ++i)
                {
                    // Each slot starts at the fallback. An empty piece is logged and keeps it, so
                    // "A||B" gives A, the fallback, then B, with one error logged.
                    value[i] = defualtEnumValue;
                    if (string.IsNullOrEmpty(strings[i]))
                        LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "]");
                    else
                        value[i] = StringUtils.ToEnum<T>(strings[i], defualtEnumValue);
                }
            }
            catch (Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void EndParseColumn(int lineIndex)
        {
            // This is where cursors move forward. Each Set reaches it once through finally, and
            // the Color reader reaches it through its nested Vector3 call.
            _currentColumns[lineIndex]++;
        }

        private int GetRowId(int lineIndex)
        {
            // Column 0 is read as the row's integer id, whatever the cursor position, and is used
            // only in log messages. An out-of-range row gives -1.
            return (null != _fieldStrings && lineIndex >= 0 && lineIndex < RowCount) ? StringUtils.ToInt(_stringCache[_fieldStrings[lineIndex][0]]) : -1;
        }

    }
}
