/*
 * Layout helpers for RectTransforms: one stacks active children top to bottom and sizes the parent
 * to fit, the other sizes a progress mask by a ratio.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    public static class RectTransformHelper
    {
        /// <summary>
        /// 把显示的子节点从上到下依次排列，父节点的高度为它们的高度之和
        /// </summary>
        public static void SortChildrenPositionVertically(this RectTransform rectTransform)
        {
            float height = 0;
            // Each child is placed at minus the sum of the heights above it, which suits
            // top-anchored children. Example: active heights 100 and 50 go to y 0 and -100, and
            // the parent becomes 150 high.
            foreach (Transform child in rectTransform)
            {
                var childRect = child as RectTransform;
                // Inactive children and children without a RectTransform take no space.
                if (null == childRect || !child.gameObject.activeSelf)
                {
                    continue;
                }
                childRect.anchoredPosition = new Vector2(childRect.anchoredPosition.x, -height);
                height += childRect.sizeDelta.y;
            }
            rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, height);
        }

        /// <summary>
        /// 进度条：遮罩的宽度按 value / max 取总宽度的比例
        /// </summary>
        public static void SetProgress(this RectTransform rectTransform, float value, float max, float width)
        {
            // Example: value 30, max 120 and width 400 give a width of 100; Clamp01 caps a value
            // above max at the full width.
            rectTransform.sizeDelta = new Vector2(width * Mathf.Clamp01(value / max), rectTransform.sizeDelta.y);
        }
    }
}
