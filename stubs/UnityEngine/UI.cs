// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems): components hold what the game sets on them;
// a pointer click reaches the node's click handlers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public enum InputButton { Left, Right, Middle }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public GameObject pointerPress;
        public GameObject pointerEnter;
        public InputButton button;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        // 有点击处理者，且节点上的图形不全是关掉射线检测的
        public static bool IsClickable(GameObject target)
        {
            var graphics = target.GetComponents<UI.Graphic>();
            return target.GetComponents<IPointerClickHandler>().Length > 0 && (graphics.Length == 0 || graphics.Any(g => g.raycastTarget));
        }

        // 宿主的 click 命令：把一次点击送到节点上的所有点击处理者
        public static bool Click(GameObject target)
        {
            if (target == null || !target.activeInHierarchy || !IsClickable(target)) return false;
            var data = new PointerEventData(current) { pointerPress = target, pointerEnter = target };
            foreach (var h in target.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
            foreach (var h in target.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
            foreach (var h in target.GetComponents<IPointerClickHandler>()) h.OnPointerClick(data);
            return true;
        }
    }

    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
        /// <summary>
        /// This stub gives one fontSize per newline-separated line, with no wrapping or font
        /// metrics, unlike Unity, which measures the generated text layout.
        /// </summary>
        public float preferredHeight { get { return fontSize * (1 + text.Count(c => c == '\n')); } }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public Type type;
        public float fillAmount = 1;
        /// <summary>
        /// The body is empty here, unlike Unity, which resizes the RectTransform to the sprite's
        /// pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    public class Mask : UIBehaviour
    {
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData)
        {
            // Any pointer button clicks here because eventData is ignored, while Unity's Button
            // reacts only to the left button.
            if (interactable && isActiveAndEnabled) onClick.Invoke();
        }
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float _value;
        public float minValue;
        public float maxValue = 1;
        public SliderEvent onValueChanged { get; } = new SliderEvent();
        public float value
        {
            get { return _value; }
            set
            {
                var v = Mathf.Clamp(value, minValue, maxValue);
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        string _text = string.Empty;
        public string text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content;
        public ScrollRectEvent onValueChanged { get; } = new ScrollRectEvent();
        /// <summary>
        /// This is a plain field here, so setting it only stores the value and never moves content,
        /// unlike Unity, where it scrolls the content.
        /// </summary>
        public Vector2 normalizedPosition;
        public float verticalNormalizedPosition { get { return normalizedPosition.y; } set { normalizedPosition.y = value; } }
    }
}
