/*
 * Tracks a tree of red-point indicators keyed by integer id, where each node knows its parent
 * (LastId) and its children (NodeIdList). InitRedPoint builds the tree first, and the setters then
 * keep it consistent: showing a node also shows every ancestor, and hiding one recomputes each
 * ancestor from the leaf states below it. A node with children counts as shown when any descendant
 * leaf is shown, while a leaf's flag is whatever SetRedPoint last gave it. SetRedPoint and the
 * getters log unknown ids as errors.
 */
#region using

using System.Collections.Generic;
using JetBrains.Annotations;
using com.bribevex.Common;

#endregion

namespace com.bribevex.Context.UI
{
    public class UIRedPointManager : Singleton<UIRedPointManager>
    {
        /// <summary>
        /// 设置红点的显示
        /// </summary>
        /// <param name="id">红点Id</param>
        /// <param name="show">显示还是隐藏</param>
        public void SetRedPoint(RedPointNameDefine.RedPointNameType id, bool show)
        {
            SetRedPoint((int) id, show);
        }

        /// <summary>
        /// 设置红点的显示
        /// </summary>
        /// <param name="id">红点Id</param>
        /// <param name="show">显示还是隐藏</param>
        public void SetRedPoint(int id, bool show)
        {
            RedPoint value;
            RedPointsDictionary.TryGetValue(id, out value);
            if (value != null)
            {
                // Returning on an unchanged state avoids walking the ancestors again.
                if (value.IsShow == show)
                {
                    return;
                }

                value.IsShow = show;

                // Example: leaves 2 and 3 sit under parent 1 and both are shown. Hiding 2 sets it
                // false, then recomputes 1 from its leaves; 3 is still true, so 1 stays shown.
                // Showing starts the walk at the node itself, while hiding starts at its parent
                // because the node was just set.
                if (show)
                {
                    SetRedPointShow(value.SelfId);
                }
                else
                {
                    SetRedPointFalse(value.LastId);
                }
            }
            else
            {
                LogManager.LogError("找不到红点Id = " + id);
                return;
            }
        }

        /// <summary>
        /// Hides the node and its whole subtree, then recomputes its ancestors. A node that is
        /// already hidden returns at once, so its descendants are not visited. Unknown ids are
        /// ignored without logging.
        /// </summary>
        public void SetAllRedPointFalseFromSelfId(int id)
        {
            RedPoint value;
            RedPointsDictionary.TryGetValue(id, out value);
            if (value != null)
            {
                if (false == value.IsShow)
                {
                    return;
                }

                value.IsShow = false;

                // Each child's call also recomputes this node through its LastId; the
                // SetRedPointFalse call after the loop settles it once all children are hidden.
                for (int i = 0; i < value.NodeIdList.Count; i++)
                {
                    SetAllRedPointFalseFromSelfId(value.NodeIdList[i]);
                }
                SetRedPointFalse(value.LastId);
            }
        }

        /// <summary>
        /// 初始化红点
        /// </summary>
        /// <param name="id">自身Id</param>
        /// <param name="nodeId">子节点Id</param>
        /// <param name="lastNode">父节点Id</param>
        public void InitRedPoint(int id, int nodeId, int lastNode)
        {
            // An existing id only gains the child: its parent stays as first registered, and
            // lastNode is ignored. A child id of 0 or less means no child, and a repeated child is
            // not added twice.
            RedPoint value;
            RedPointsDictionary.TryGetValue(id, out value);
            if (value != null)
            {
                //这个红点对象已经存在 并且 这个子节点不在集合里
                if (nodeId > 0)
                {
                    if (!value.NodeIdList.Contains(nodeId))
                    {
                        value.NodeIdList.Add(nodeId);
                    }
                }
            }
            else
            {
                RedPoint newRedPoint = new RedPoint
                {
                    LastId = lastNode,
                    SelfId = id,
                    IsShow = false,
                    NodeIdList = new List<int>()
                };
                if (nodeId > 0)
                {
                    newRedPoint.NodeIdList.Add(nodeId);
                }

                RedPointsDictionary.Add(id, newRedPoint);
            }
        }

        /// <summary>
        /// Hides every node but keeps the tree, so InitRedPoint need not run again afterwards.
        /// </summary>
        public void Clear()
        {
            foreach (var redPoint in RedPointsDictionary)
            {
                redPoint.Value.IsShow = false;
            }
        }

        /// <summary>
        /// 设置红点显示节点
        /// </summary>
        /// <param name="selfId">自身Id</param>
        private void SetRedPointShow(int selfId)
        {
            RedPoint value;
            RedPointsDictionary.TryGetValue(selfId, out value);
            if (value != null)
            {
                value.IsShow = true;
                // Walks up through the parents until a LastId of 0 or less. An unknown parent id
                // is logged and stops the walk.
                if (value.LastId > 0)
                {
                    SetRedPointShow(value.LastId);
                }
            }
            else
            {
                LogManager.LogError("找不到红点Id = " + selfId);
                return;
            }
        }

        /// <summary>
        /// 设置红点隐藏节点
        /// </summary>
        /// <param name="selfId">自身Id</param>
        private void SetRedPointFalse(int selfId)
        {
            RedPoint value;
            RedPointsDictionary.TryGetValue(selfId, out value);
            if (value != null)
            {
                // Replaces the node's own flag with the state derived from its descendants, then
                // does the same for its parent. Unknown ids end the walk without logging.
                value.IsShow = GetRedPointStateById(value.SelfId);
                if (value.LastId > 0)
                {
                    SetRedPointFalse(value.LastId);
                }
            }
        }

        /// <summary>
        /// 获取某节点红点的状态,并判断是否需要递归
        /// </summary>
        private bool GetRedPointStateById(int id)
        {
            RedPoint value;
            RedPointsDictionary.TryGetValue(id, out value);
            if (value != null)
            {
                // A leaf reports its own flag. A node with children ignores its own flag, returns
                // true on the first shown descendant and otherwise falls through to false.
                if (value.NodeIdList.Count > 0)
                {
                    for (int i = 0; i < value.NodeIdList.Count; i++)
                    {
                        if (GetRedPointStateById(value.NodeIdList[i])) return true;
                    }
                }
                else
                {
                    return value.IsShow;
                }
            }

            return false;
        }

        /// <summary>
        /// 判断红点显示或隐藏
        /// </summary>
        public bool GetShowOrHideRedPointByRedId(RedPointNameDefine.RedPointNameType selfId)
        {
            return GetShowOrHideRedPointByRedId((int) selfId);
        }

        /// <summary>
        /// 判断红点显示或隐藏
        /// </summary>
        public bool GetShowOrHideRedPointByRedId(int selfId)
        {
            RedPoint value;
            RedPointsDictionary.TryGetValue(selfId, out value);
            if (value == null)
            {
                LogManager.LogError("找不到红点Id = " + selfId);
                return false;
            }

            // Reads the stored flag without recomputing it from the children.
            return value.IsShow;
        }

        /// <summary>
        /// 检测红点
        /// </summary>
        public void CheckRedPointIsTrueId(int selfId)
        {
            // Debug walk that logs each shown node in the subtree as an error. It visits the
            // children whether or not the parent is shown.
            RedPoint redPoint;
            RedPointsDictionary.TryGetValue(selfId, out redPoint);
            if (redPoint == null)
            {
                LogManager.LogError("找不到红点Id = " + selfId);
                return;
            }

            if (redPoint.IsShow)
            {
                LogManager.LogError("显示true的Id = " + selfId);
            }

            for (int i = 0; i < redPoint.NodeIdList.Count; i++)
            {
                CheckRedPointIsTrueId(redPoint.NodeIdList[i]);
            }
        }

        /// <summary>
        /// One tree node: LastId is the parent id (0 or less for a root), and NodeIdList holds the
        /// child ids.
        /// </summary>
        private class RedPoint
        {
            public int        LastId;
            public int        SelfId;
            public bool       IsShow;
            public List<int> NodeIdList;
        }

        /// <summary>
        /// Entries are only added, never removed.
        /// </summary>
        private readonly Dictionary<int, RedPoint> RedPointsDictionary = new Dictionary<int, RedPoint>();
    }
}
