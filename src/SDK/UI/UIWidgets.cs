/*
 * Small UI helpers built on Unity components: two MonoBehaviours copy the nearest parent Canvas's
 * sorting order or sorting layer onto every Renderer beneath them, inactive ones included;
 * ImageHelper puts a sprite from Resources onto a component's Image; UITextSlider sets a Slider's
 * range and value and a child Text's label.
 */
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 可以带图片的文字
    /// </summary>
    public class LinkImageText : Text
    {
    }
}

namespace com.bribevex.SDK
{
    /// <summary>
    /// 设置节点上粒子和渲染器的显示顺序
    /// </summary>
    public class SetOrderInLayerComponent : MonoBehaviour
    {
        public int OrderInLayer { get; private set; }

        public void AutoSet()
        {
            var canvas = GetComponentInParent<Canvas>();
            // This is one above the Canvas order, e.g. sortingOrder 5 gives 6.
            // GetComponentInParent also checks this object, and with no Canvas the order is 0.
            SetOrderInLayer(false, null == canvas ? 0 : canvas.sortingOrder + 1);
        }

        /// <summary>
        /// With isRelative, order is added to the stored value (e.g. 6 plus 2 gives 8); otherwise
        /// order replaces it.
        /// </summary>
        public void SetOrderInLayer(bool isRelative, int order)
        {
            OrderInLayer = isRelative ? OrderInLayer + order : order;
            foreach (var renderer in GetComponentsInChildren<Renderer>(true))
            {
                renderer.sortingOrder = OrderInLayer;
            }
        }
    }

    /// <summary>
    /// 界面的层改变后重新设置子节点的层
    /// </summary>
    public class AutoSetSortingLayerComponent : MonoBehaviour
    {
        public void AutoReset()
        {
            var canvas = GetComponentInParent<Canvas>();
            if (null == canvas)
            {
                return;
            }
            foreach (var renderer in GetComponentsInChildren<Renderer>(true))
            {
                renderer.sortingLayerName = canvas.sortingLayerName;
            }
        }
    }

    public static class ImageHelper
    {
        /// <summary>
        /// 模糊的屏幕截图作为背景：没有渲染，使用名为 BlurScreenShot 的图片
        /// </summary>
        public static void SetBlurScreenShot(Component target, RectTransform rectTransform)
        {
            var image = null == target ? null : target.GetComponent<Image>();
            if (null != image)
            {
                image.sprite = Resources.Load<Sprite>("Sprites/BlurScreenShot");
            }
        }
    }
}

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 带文字的进度条
    /// </summary>
    public class UITextSlider : MonoBehaviour
    {
        public void SetValue(float value, float maxValue, float changeTime, bool isShowText, string text)
        {
            var slider = GameObjectHelper.TouchComponent<Slider>(gameObject);
            // The max is set first because Slider clamps value to its range: with an old max of 1,
            // setting 50 first would leave 1.
            slider.maxValue = maxValue;
            slider.value = value;
            var label = GetComponentInChildren<Text>();
            label.enabled = isShowText;
            label.text = text;
        }
    }
}
