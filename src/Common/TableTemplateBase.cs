/*
 * Base for one table row: stores its line index and reads the template Id through an
 * ITableSerializer, with a hook for work after the whole table loads.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 表格行的基类：第一列是模板 Id
    /// </summary>
    public abstract class TableTemplateBase
    {
        public int TemplateId;

        public int LineIndex { get; private set; }

        protected TableTemplateBase(int lineIndex)
        {
            LineIndex = lineIndex;
        }

        public virtual void MapData(ITableSerializer s)
        {
            // Overrides that skip this base call leave TemplateId at 0.
            s.Parse(LineIndex, ref TemplateId);
        }

        /// <summary>
        /// 整张表读完后调用
        /// </summary>
        public virtual void PostImportData()
        {
        }
    }
}
