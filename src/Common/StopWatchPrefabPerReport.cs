/*
 * Holds timing figures for loading one UI prefab and the atlases it used, and formats them as a
 * labelled log line or as a tab-separated row whose columns follow GetFileHead.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    public class StopWatchPrefabPerReport
    {
        public List<string> AtlasNameList = new List<string>();
        public string GameObjectName;
        public long InstantiateTime, UiInjectTime, CreateUIviewTime, ShowUiTime, InitAfterShowTime;
        /// <summary>
        /// AtlasCount is set on its own and is not derived from AtlasNameList.
        /// </summary>
        public int AtlasCount;
        public bool IsFull = false;

        public string GetLog()
        {
            string alist = string.Empty;
            foreach (var item in AtlasNameList)
            {
                // Each name gets a +++ prefix, so [a, b] gives +++a+++b.
                alist += "+++" + item;
            }
            return "预设体名字[ " + GameObjectName + " ]，实例化时间[ "
                + InstantiateTime + " ]，反射时间[ " + UiInjectTime + " ]，createUIview时间[ "
                + CreateUIviewTime + " ]，showUI时间[ " + ShowUiTime + " ]，InitAfter时间[ "
                + InitAfterShowTime + " ]，图集个数个数[ " + AtlasCount + "],所包含所有图集的名字" + alist;
        }
        public static string GetFileHead()
        {
            return "预设体名字\t实例化时间\t 反射时间\tcreateUIview时间\tshowUI时间\tInitAfter时间\t总的消耗时间\t图集个数个数\t";
        }
        public string GetFileContent()
        {
            string alist = string.Empty;
            foreach (var item in AtlasNameList)
            {
                alist += "\t" + item;
            }
            return GameObjectName + "\t" + InstantiateTime + "\t"
                + UiInjectTime + "\t" + CreateUIviewTime + "\t"
                + ShowUiTime + "\t" + InitAfterShowTime + "\t" + (InitAfterShowTime + UiInjectTime + InstantiateTime + CreateUIviewTime + ShowUiTime) + "\t" + AtlasCount + "\t" + alist;
        }
    }
}
