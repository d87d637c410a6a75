/*
 * Binds UI nodes to fields by reflection. Inject walks the target's class hierarchy, finds a node
 * for each field marked AutoUIInject by field name, path list, self or numbered pattern, and
 * converts it to the field's type. Listeners found this way receive the given click delegate, and
 * AutoInjectUI routes those clicks through its dictionary of listener actions. Nested element
 * views and AutoInjectUI components are injected recursively, and a per-component flag makes
 * TouchAutoInjectUI inject and register each component only once.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace com.bribevex.Common
{
    /// <summary>
    /// 按路径注入节点：
    /// 无参数 => 与字段同名的子节点；(true) => 节点自身；("a/b") => 路径；("a?", start, count) => 把 ? 换成 start 起的 count 个序号
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AutoUIInjectAttribute : Attribute
    {
        /// <summary>
        /// Candidate paths, tried in order; when null, the field name is used as the path.
        /// </summary>
        public readonly string[] Paths;
        public readonly bool IsSelf;
        public readonly int Start;
        /// <summary>
        /// -1 marks a field without a numbered pattern; array fields get max(Count, 0) elements, so
        /// an array without a count ends up empty.
        /// </summary>
        public readonly int Count = -1;

        public AutoUIInjectAttribute()
        {
        }

        public AutoUIInjectAttribute(bool isSelf)
        {
            IsSelf = isSelf;
        }

        public AutoUIInjectAttribute(string path)
        {
            Paths = new[] { path };
        }

        public AutoUIInjectAttribute(string[] paths)
        {
            Paths = paths;
        }

        /// <summary>
        /// Example: ("Item?", 1, 3) fills an array from Item1, Item2 and Item3.
        /// </summary>
        public AutoUIInjectAttribute(string path, int start, int count)
        {
            Paths = new[] { path };
            Start = start;
            Count = count;
        }
    }
}

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 可以被自动注入节点的界面
    /// </summary>
    public interface IAutoInjectUI
    {
        void OnClick(GameObject go, PointerEventData eventData);
    }

    /// <summary>
    /// 自动注入节点的界面元素：点击交给 ViewEventTriggerActions
    /// </summary>
    public class AutoInjectUI : MonoBehaviour, IAutoInjectUI
    {
        /// <summary>
        /// Subclasses map each injected listener to its action; clicks on listeners that are not in
        /// the map do nothing.
        /// </summary>
        protected Dictionary<EventTriggerListener, Action> ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>();

        /// <summary>
        /// Set before Inject runs, so a nested TouchAutoInjectUI on the same object does not inject
        /// it a second time.
        /// </summary>
        private bool _isRegistered;

        public RectTransform RectTransform
        {
            get { return transform as RectTransform; }
        }

        /// <summary>
        /// Called once, after every marked field has been injected.
        /// </summary>
        protected virtual void OnRegister()
        {
        }

        public void OnClick(GameObject go, PointerEventData eventData)
        {
            Action action;
            // The clicked object must carry the EventTriggerListener that serves as the dictionary
            // key.
            var listener = go.GetComponent<EventTriggerListener>();
            if (null != listener && ViewEventTriggerActions.TryGetValue(listener, out action) && null != action)
            {
                action();
            }
        }

        /// <summary>
        /// 得到节点上的元素，第一次时注入并注册
        /// </summary>
        public static T TouchAutoInjectUI<T>(Object obj) where T : AutoInjectUI
        {
            var go = (GameObject)obj;
            var element = GameObjectHelper.TouchComponent<T>(go);
            // The flag belongs to the component instance, so a fresh component added after the old
            // one was destroyed is injected again.
            if (!element._isRegistered)
            {
                element._isRegistered = true;
                // Passing this element's own OnClick makes listeners inside it report to this
                // element.
                Inject(element, go.transform, element.OnClick);
                element.OnRegister();
            }
            return element;
        }

        /// <summary>
        /// 给目标的 [AutoUIInject] 字段赋值；按钮的点击交给 onClick
        /// </summary>
        public static void Inject(object target, Transform root, EventTriggerListener.PointerDelegate onClick)
        {
            // DeclaredOnly together with the BaseType walk also reaches private fields of base
            // classes, visiting each class once.
            for (var type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var attribute = field.GetCustomAttribute<AutoUIInjectAttribute>();
                    if (null == attribute)
                    {
                        continue;
                    }

                    // Arrays need the path, start and count constructor; the first path has ?
                    // replaced by each number.
                    if (field.FieldType.IsArray)
                    {
                        var elementType = field.FieldType.GetElementType();
                        // Example: Count 3, Start 0 and path "Star?" look up Star0 to Star2; a
                        // missing node leaves a null slot and logs no error.
                        var count = Math.Max(0, attribute.Count);
                        var array = Array.CreateInstance(elementType, count);
                        for (int i = 0; i < count; i++)
                        {
                            var node = root.Find(attribute.Paths[0].Replace("?", (attribute.Start + i).ToString()));
                            array.SetValue(Node(node, elementType, onClick), i);
                        }
                        field.SetValue(target, array);
                        continue;
                    }

                    // IsSelf binds the root itself and ignores any paths.
                    Transform found = attribute.IsSelf ? root : null;
                    if (!attribute.IsSelf)
                    {
                        // The first path that resolves wins.
                        foreach (var path in attribute.Paths ?? new[] { field.Name })
                        {
                            found = root.Find(path);
                            if (null != found)
                            {
                                break;
                            }
                        }
                    }

                    if (null == found)
                    {
                        // A missing node leaves the field unchanged, and injection moves on to the
                        // next field.
                        LogManager.LogError(target.GetType().Name, " can not find node of ", field.Name);
                        continue;
                    }
                    field.SetValue(target, Node(found, field.FieldType, onClick));
                }
            }
        }

        /// <summary>
        /// Converts a found node to the field's type; the checks run from the special cases down to
        /// the generic GetComponent, so their order matters.
        /// </summary>
        private static object Node(Transform node, Type type, EventTriggerListener.PointerDelegate onClick)
        {
            if (null == node)
            {
                return null;
            }
            if (type == typeof(GameObject))
            {
                return node.gameObject;
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                // Transform subtypes such as RectTransform come from GetComponent, which returns
                // null if the node lacks that type.
                return type == typeof(Transform) ? node : node.GetComponent(type);
            }
            if (typeof(Context.UI.UIElementView).IsAssignableFrom(type))
            {
                // Element views are built through a constructor that takes the node and the click
                // delegate, then injected and registered against their own node.
                var element = (Context.UI.UIElementView)Activator.CreateInstance(type, node, onClick);
                Inject(element, node, onClick);
                element.OnRegister();
                return element;
            }
            if (typeof(AutoInjectUI).IsAssignableFrom(type))
            {
                // Invoked by reflection because the type is known only at run time; this goes
                // through the same once-only guard.
                var method = typeof(AutoInjectUI).GetMethod("TouchAutoInjectUI").MakeGenericMethod(type);
                return method.Invoke(null, new object[] { node.gameObject });
            }

            var component = node.GetComponent(type);
            var listener = component as EventTriggerListener;
            // Only an empty delegate is filled, so a listener that already has a handler keeps it.
            if (null != listener && null == listener.OnClickDelegate)
            {
                listener.OnClickDelegate = onClick;
            }
            return component;
        }
    }

    public static class AutoInjectUIExtension
    {
        public static T TouchAutoInjectUI<T>(this GameObject go) where T : AutoInjectUI
        {
            return AutoInjectUI.TouchAutoInjectUI<T>(go);
        }
    }
}
