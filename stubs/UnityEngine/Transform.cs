// Stand-in for the Unity engine: Transform and RectTransform hold the hierarchy and the positions that the game sets.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> Children = new List<Transform>();
        Transform _parent;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        internal void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localScale = other.localScale;
            localRotation = other.localRotation;
            if (this is RectTransform r && other is RectTransform o)
            {
                r.anchoredPosition = o.anchoredPosition;
                r.sizeDelta = o.sizeDelta;
                r.pivot = o.pivot;
            }
        }

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        public Vector3 position
        {
            // The world position here is the parent's world position plus localPosition, ignoring
            // the parent's rotation and scale, unlike Unity, which applies the parent's full
            // transform.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Vector3 eulerAngles
        {
            // Both getter and setter work on the local rotation, unlike Unity, where eulerAngles
            // is the world rotation including the parents'.
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }
        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public void SetSiblingIndex(int index)
        {
            if (_parent == null) return;
            _parent.Children.Remove(this);
            _parent.Children.Insert(Mathf.Clamp(index, 0, _parent.Children.Count), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent) return;
            bool was = gameObject.activeInHierarchy;
            var world = position;
            if (_parent != null) _parent.Children.Remove(this);
            else Engine.Roots.Remove(gameObject);
            _parent = p;
            if (p != null) p.Children.Add(this);
            else Engine.Roots.Add(gameObject);
            if (worldPositionStays) position = world;
            bool now = gameObject.activeInHierarchy;
            if (was != now) Engine.ActiveChanged(gameObject, now);
        }

        // 按 "a/b/c" 路径查找子节点；占位预制体上缺少的节点会被创建
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                var next = t.Children.FirstOrDefault(c => c.name == part);
                if (next == null)
                {
                    // Unity's Find returns null for a missing child, while this stub creates the
                    // missing nodes beneath placeholder objects.
                    if (!Engine.IsPlaceholder(t.gameObject)) return null;
                    var go = new GameObject(part, t is RectTransform);
                    go.transform.SetParent(t, false);
                    next = go.transform;
                }
                t = next;
            }
            return t;
        }


        public IEnumerator GetEnumerator() { return Children.ToList().GetEnumerator(); }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
    }
}
