/*
 * Builds small TableSerializer tables in memory and checks how a row is read. CheckRow validates
 * the row, then chained Parse calls read its cells left to right, one column per call, converting
 * each cell to the type of the ref variable. The tests cover every column type, the values given
 * for empty cells and for cells that fail to parse, and rows whose width does not match.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TableSerializerTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own save directory.
        /// </summary>
        public TableSerializerTests() { TestEnv.Init(); }

        // 与 DataManager 一样：单元格放进字符串缓存，行里是缓存下标
        static TableSerializer Table(params string[][] rows)
        {
            var cache = new List<string>();
            var content = new List<List<ushort>>();
            foreach (var row in rows)
            {
                var line = new List<ushort>();
                foreach (var cell in row)
                {
                    // The index is taken before the cell is added, so it equals the cell's
                    // position in cache. Identical texts still get separate entries, and a ushort
                    // index only reaches positions up to 65,535.
                    line.Add((ushort)cache.Count);
                    cache.Add(cell);
                }
                content.Add(line);
            }
            return new TableSerializer("Test", content, cache);
        }

        [Fact]
        public void ParsesEveryColumnType()
        {
            var s = Table(new[] { "3", "7", "1", "9000000000", "2.5", "abc", "a|b", "1|2|3", "0.5|1.5", "1|2", "1|2|3", "1|2|3|4", "255|0|255", "Warning", "Error|Log" });
            Assert.True(s.CheckRow(0));
            int i = 0; uint u = 0; bool b = false; long l = 0; float f = 0; string str = null;
            string[] strs = null; int[] ints = null; float[] floats = null;
            Vector2 v2 = default; Vector3 v3 = default; Vector4 v4 = default; Color c = default;
            LogType e = LogType.Log; LogType[] es = null;
            // Each call reads the next cell: "1" becomes true for bool, "|" splits arrays and
            // vectors, and the last LogType argument is the value used when a cell is empty or
            // unknown.
            s.Parse(0, ref i).Parse(0, ref u).Parse(0, ref b).Parse(0, ref l).Parse(0, ref f).Parse(0, ref str)
             .Parse(0, ref strs).Parse(0, ref ints).Parse(0, ref floats).Parse(0, ref v2).Parse(0, ref v3).Parse(0, ref v4)
             .Parse(0, ref c).Parse(0, ref e, LogType.Log).Parse(0, ref es, LogType.Log);
            Assert.Equal(3, i);
            Assert.Equal(7u, u);
            Assert.True(b);
            Assert.Equal(9000000000L, l);
            Assert.Equal(2.5f, f);
            Assert.Equal("abc", str);
            Assert.Equal(new[] { "a", "b" }, strs);
            Assert.Equal(new[] { 1, 2, 3 }, ints);
            Assert.Equal(new[] { 0.5f, 1.5f }, floats);
            Assert.Equal(new Vector2(1, 2), v2);
            Assert.Equal(new Vector3(1, 2, 3), v3);
            Assert.Equal(4f, v4.w);
            // 255|0|255 gives (1, 0, 1, 0): each channel is divided by 255, and the missing alpha
            // stays 0.
            Assert.Equal(new Color(1, 0, 1, 0), c);
            Assert.Equal(LogType.Warning, e);
            Assert.Equal(new[] { LogType.Error, LogType.Log }, es);
        }

        [Fact]
        public void EmptyCellsGiveDefaults()
        {
            var s = Table(new[] { "1", "", "", "", "", "", "", "" });
            Assert.True(s.CheckRow(0));
            // Every variable starts away from its empty-cell value, so each assert proves that
            // Parse overwrote it. The leading "1" fills id.
            int id = 0, i = 5; uint u = 5; bool b = true; string str = "x"; int[] ints = null; Vector2 v2 = Vector2.one; LogType e = LogType.Error;
            s.Parse(0, ref id).Parse(0, ref i).Parse(0, ref u).Parse(0, ref b).Parse(0, ref str).Parse(0, ref ints).Parse(0, ref v2).Parse(0, ref e, LogType.Log);
            // Empty numeric cells give -1 and uint.MaxValue, not 0.
            Assert.Equal(-1, i);
            Assert.Equal(uint.MaxValue, u);
            Assert.False(b);
            Assert.Equal(string.Empty, str);
            Assert.Empty(ints);
            Assert.Equal(Vector2.zero, v2);
            Assert.Equal(LogType.Log, e);
        }

        [Fact]
        public void BadCellIsSkippedAndTheNextColumnStillParses()
        {
            var s = Table(new[] { "1", "x", "1|2|3", "Nope", "4" });
            Assert.True(s.CheckRow(0));
            int id = 0, bad = 9; Vector2 v2 = Vector2.one; LogType e = LogType.Error; int next = 0;
            s.Parse(0, ref id).Parse(0, ref bad).Parse(0, ref v2).Parse(0, ref e, LogType.Log).Parse(0, ref next);
            // "x" is not an int, so bad keeps 9, yet the column still advances. Three parts give a
            // zero Vector2, an unknown name gives the default, and next still reads "4".
            Assert.Equal(9, bad);
            Assert.Equal(Vector2.zero, v2);
            Assert.Equal(LogType.Log, e);
            Assert.Equal(4, next);
        }

        [Fact]
        public void RowWithWrongColumnCountIsRejected()
        {
            var s = Table(new[] { "1", "a" }, new[] { "2" });
            Assert.True(s.CheckRow(0));
            // Row 1 has one cell against the two in row 0.
            Assert.False(s.CheckRow(1));
        }
    }
}
