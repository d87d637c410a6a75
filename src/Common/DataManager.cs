/*
 * Loads every table class from a tab-separated text file in Resources/Tables and indexes its rows.
 * RegisterAsync registers one table per frame in name order, then loads the JSON configs. Register
 * interns each distinct cell string once, then hands the index grid to TableSerializer, which maps
 * the rows. Lookups go by TemplateId or by position among the kept rows. Missing tables,
 * unregistered types and unknown ids log an error and give null or an empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 表格数据：每个 TableTemplate 类对应 Resources/Tables 下的一个制表符分隔的文本文件，第一行是列名
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// Kept rows of each table in file order; GetTableDataByLine and the foreach helpers read
        /// this list.
        /// </summary>
        private readonly Dictionary<Type, List<TableTemplateBase>> _tableRows = new Dictionary<Type, List<TableTemplateBase>>();
        /// <summary>
        /// The same rows keyed by TemplateId for GetTableData and IsTableContainsRow.
        /// </summary>
        private readonly Dictionary<Type, Dictionary<int, TableTemplateBase>> _tableIds = new Dictionary<Type, Dictionary<int, TableTemplateBase>>();

        public ConfigManager ConfigManager { get; private set; }

        public DataManager()
        {
            ConfigManager = new ConfigManager();
        }

        public IEnumerator RegisterAsync()
        {
            // Every non-abstract subclass in the assembly that defines TableTemplateBase; sorting
            // by name keeps the load order the same on every run.
            var types = typeof(TableTemplateBase).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(TableTemplateBase)) && !t.IsAbstract).OrderBy(t => t.Name);
            foreach (var type in types)
            {
                Register(type);
                // One frame per table, so loading does not stall a single frame.
                yield return null;
            }

            // Configs load only after every table is registered.
            ConfigManager.Init();
        }

        public void Register(Type type)
        {
            var rows = new List<TableTemplateBase>();
            var ids = new Dictionary<int, TableTemplateBase>();
            // The empty entries go in before the file is read, so a missing file still leaves a
            // registered empty table, and Rows<T> does not report it as unregistered.
            _tableRows[type] = rows;
            _tableIds[type] = ids;

            var textAsset = Resources.Load<TextAsset>("Tables/" + type.Name);
            if (null == textAsset)
            {
                LogManager.LogError("table[", type.Name, "] not found");
                return;
            }

            var stringCache = new List<string>();
            var stringIndexs = new Dictionary<string, ushort>();
            var content = new List<List<ushort>>();
            var lines = textAsset.text.Replace("\r", "").Split('\n');
            for (int i = 1; i < lines.Length; i++)
            {
                if (string.IsNullOrEmpty(lines[i]))
                {
                    continue;
                }
                var row = new List<ushort>();
                foreach (var cell in lines[i].Split('\t'))
                {
                    ushort index;
                    if (!stringIndexs.TryGetValue(cell, out index))
                    {
                        // Indexes are cast to ushort, so only 65,536 distinct cell strings fit in
                        // one table.
                        index = (ushort)stringCache.Count;
                        stringCache.Add(cell);
                        stringIndexs.Add(cell, index);
                    }
                    row.Add(index);
                }
                content.Add(row);
            }

            var serializer = new TableSerializer(type.Name, content, stringCache);
            for (int lineIndex = 0; lineIndex < serializer.RowCount; lineIndex++)
            {
                if (!serializer.CheckRow(lineIndex))
                {
                    continue;
                }
                // Each row class needs a constructor taking the row index, because it is built by
                // reflection.
                var tableRow = (TableTemplateBase)Activator.CreateInstance(type, lineIndex);
                tableRow.MapData(serializer);
                // On a repeated TemplateId the first row wins; later ones are logged and dropped.
                if (ids.ContainsKey(tableRow.TemplateId))
                {
                    LogManager.LogError("table[", type.Name, "] has repeated id ", tableRow.TemplateId);
                    continue;
                }
                rows.Add(tableRow);
                ids.Add(tableRow.TemplateId, tableRow);
            }

            // Runs only after every row of this table has been mapped and indexed.
            foreach (var tableRow in rows)
            {
                tableRow.PostImportData();
            }
        }

        private List<TableTemplateBase> Rows<T>()
        {
            List<TableTemplateBase> rows;
            if (!_tableRows.TryGetValue(typeof(T), out rows))
            {
                LogManager.LogError("table[", typeof(T).Name, "] is not registered");
                return new List<TableTemplateBase>();
            }
            return rows;
        }

        public T GetTableData<T>(int id) where T : TableTemplateBase
        {
            Dictionary<int, TableTemplateBase> ids;
            TableTemplateBase tableRow;
            // Both an unregistered table and a missing id log an error and return null;
            // IsTableContainsRow checks without logging.
            if (!_tableIds.TryGetValue(typeof(T), out ids) || !ids.TryGetValue(id, out tableRow))
            {
                LogManager.LogError("table[", typeof(T).Name, "] has no id ", id);
                return null;
            }
            return (T)tableRow;
        }

        public T GetTableDataByLine<T>(int line) where T : TableTemplateBase
        {
            var rows = Rows<T>();
            // The index counts kept rows, not file lines, so rows skipped by CheckRow or dropped
            // as duplicates shift it. Out of range returns null.
            return line >= 0 && line < rows.Count ? (T)rows[line] : null;
        }

        public int GetTableRowCount<T>() where T : TableTemplateBase
        {
            return Rows<T>().Count;
        }

        public bool IsTableContainsRow<T>(int id) where T : TableTemplateBase
        {
            Dictionary<int, TableTemplateBase> ids;
            return _tableIds.TryGetValue(typeof(T), out ids) && ids.ContainsKey(id);
        }

        /// <summary>
        /// 逐行执行；isBreak 为真时停止
        /// </summary>
        public void TableTemplatesForeach<T>(Action<T> action, Func<T, bool> isBreak = null) where T : TableTemplateBase
        {
            foreach (var tableRow in Rows<T>())
            {
                // The action runs before isBreak, so the row that stops the loop is still handled.
                action((T)tableRow);
                if (null != isBreak && isBreak((T)tableRow))
                {
                    break;
                }
            }
        }
    }
}
