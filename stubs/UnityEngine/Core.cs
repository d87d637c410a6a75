// Stand-in for the Unity engine (UnityEngine.dll): a plain, headless scene graph that keeps state so the game's
// code runs and its results can be read. Not Unity: only the members the game calls, driven by Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        readonly int _id = ++s_NextId;
        string _name;
        internal bool Destroyed;

        public string name { get { return _name; } set { _name = value; } }
        public override string ToString() { return _name + " (" + GetType().Name + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a)) return IsNull(b);
            if (IsNull(b)) return false;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && Destroyed; }
        public override int GetHashCode() { return _id; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent); }
        /// <summary>
        /// worldPositionStays is ignored, so the copy always keeps the original's local values
        /// under parent, as Unity does only when the flag is false.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Engine.Clone(original, parent); }
        public static Object Instantiate(Object original) { return Engine.Clone(original, null); }
        /// <summary>
        /// Destruction happens at once here: OnDisable and OnDestroy run and the object is marked
        /// destroyed during the call. Unity delays the actual destruction until the end of the
        /// current frame.
        /// </summary>
        public static void Destroy(Object obj) { Engine.Destroy(obj); }
        /// <summary>
        /// The delay t is ignored and the object is destroyed at once, whereas Unity waits t
        /// seconds.
        /// </summary>
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj); }
        public static void DestroyImmediate(Object obj) { Engine.Destroy(obj); }
        /// <summary>
        /// Empty body here, while Unity moves the object so that loading a new scene does not
        /// destroy it.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
        public static T FindObjectOfType<T>() where T : Object
        {
            // Components on inactive objects are returned too, whereas Unity's FindObjectOfType
            // skips inactive objects.
            return Engine.AllObjects().SelectMany(g => g.Components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool Placeholder;
        internal bool Asset;
        bool _activeSelf = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool rect)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.Roots.Add(this);
        }

        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy { get { return _activeSelf && !Asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        // 资源（预制体）不在场景中，不会收到消息
        internal void MakeAsset()
        {
            Asset = true;
            Engine.Roots.Remove(this);
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            bool now = activeInHierarchy;
            if (was != now) Engine.ActiveChanged(this, now);
        }

        public bool CompareTag(string t) { return tag == t; }

        public static GameObject FindWithTag(string t)
        {
            // A tag that is not defined just gives null in this stub, unlike Unity, which throws.
            return Engine.AllObjects().FirstOrDefault(g => g.tag == t && g.activeInHierarchy);
        }
        public static GameObject Find(string n)
        {
            // Only the object's own name is compared, while Unity's GameObject.Find also accepts a
            // slash-separated path.
            return Engine.AllObjects().FirstOrDefault(g => g.name == n && g.activeInHierarchy);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            Components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform)) Engine.MakeRect(this);
                return transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            var c = Components.FirstOrDefault(x => type.IsInstanceOfType(x) && !x.Destroyed);
            // On placeholder objects, a missing concrete component is added and returned. Unity's
            // GetComponent never adds a component and gives null instead.
            if (c == null && Engine.IsPlaceholder(this) && !type.IsAbstract && !type.IsInterface && typeof(Component).IsAssignableFrom(type))
                c = AddComponent(type);
            return c;
        }
        public T[] GetComponents<T>() { return Components.Where(x => x is T && !x.Destroyed).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        // 占位预制体上找不到时，在节点自身上添加
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var found = GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
            return found == null && Engine.IsPlaceholder(this) ? GetComponent<T>() : found;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Engine.Walk(transform, t => includeInactive || t.gameObject.activeInHierarchy, t => list.AddRange(t.gameObject.GetComponents<T>()));
            return list.ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponents<T>().FirstOrDefault();
                if (c != null) return c;
            }
            return default(T);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public void SendMessage(string methodName, object value) { Engine.Send(gameObject, methodName, value); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour m && gameObject.activeInHierarchy && m.Awoken) Engine.Call(m, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return _enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken, Started;
        internal readonly List<Coroutine> Routines = new List<Coroutine>();

        /// <summary>
        /// Starts even when the object is inactive, whereas Unity refuses to start a coroutine on
        /// an inactive GameObject and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            Routines.Add(c);
            c.Step();
            return c;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Done = true; }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in Routines) if (c.Root == routine) c.Done = true; }
        public void Invoke(string methodName, float time) { StartCoroutine(Engine.Later(time, () => Engine.Call(this, methodName))); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Root;
        readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        object _wait;
        internal bool Done;
        internal bool EndOfFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Root = routine;
            _stack.Push(routine);
        }

        bool Waiting()
        {
            switch (_wait)
            {
                case null: return false;
                case WaitForSeconds w: return Time.time < w.Until;
                case Coroutine c: return !c.Done;
                case CustomYieldInstruction y: return y.keepWaiting;
                default: return false;
            }
        }

        // 运行到下一个 yield；返回 false 表示已结束
        internal void Step()
        {
            if (Done || Waiting()) return;
            _wait = null;
            while (_stack.Count > 0)
            {
                var top = _stack.Peek();
                if (!top.MoveNext())
                {
                    _stack.Pop();
                    continue;
                }
                var cur = top.Current;
                if (cur is IEnumerator nested)
                {
                    _stack.Push(nested);
                    continue;
                }
                if (cur is WaitForSeconds w) w.Until = Time.time + w.Seconds;
                _wait = cur;
                return;
            }
            Done = true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;
        internal float Until;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }

    /// <summary>
    /// Coroutine.Waiting does not wait on this, so a routine yielding it resumes in the next Step's
    /// coroutine pass rather than at the end of the current frame as in Unity.
    /// </summary>
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> _predicate;
        public WaitUntil(Func<bool> predicate) { _predicate = predicate; }
        public override bool keepWaiting { get { return !_predicate(); } }
    }

    // 引擎的帧循环：宿主程序调用 Step 推进游戏时间
    public static class Engine
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> Pending = new List<MonoBehaviour>();
        static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();
        public static int FrameCount { get; private set; }

        internal static IEnumerable<GameObject> AllObjects()
        {
            var list = new List<GameObject>();
            foreach (var r in Roots.ToArray()) Walk(r.transform, t => true, t => list.Add(t.gameObject));
            return list;
        }

        internal static void Walk(Transform t, Func<Transform, bool> enter, Action<Transform> visit)
        {
            if (!enter(t)) return;
            visit(t);
            foreach (var c in t.Children.ToArray()) Walk(c, enter, visit);
        }

        internal static bool IsPlaceholder(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
                if (t.gameObject.Placeholder) return true;
            return false;
        }

        internal static void MakeRect(GameObject go)
        {
            var old = go.transform;
            var rt = new RectTransform();
            rt.CopyFrom(old);
            go.Components[go.Components.IndexOf(old)] = rt;
            rt.gameObject = go;
            typeof(GameObject).GetProperty("transform").SetValue(go, rt);
            foreach (var c in old.Children.ToArray()) c.SetParent(rt, false);
            if (old.parent != null)
            {
                int i = old.parent.Children.IndexOf(old);
                old.parent.Children[i] = rt;
                rt.parent = old.parent;
            }
            else if (Roots.Contains(go)) { }
        }

        internal static MethodInfo Find(Type type, string name)
        {
            lock (Methods)
            {
                if (!Methods.TryGetValue((type, name), out var m))
                {
                    for (var t = type; t != null && m == null; t = t.BaseType)
                        m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                            .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                    Methods[(type, name)] = m;
                }
                return m;
            }
        }

        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            var m = Find(b.GetType(), name);
            if (m == null) return;
            object result;
            try
            {
                result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg ?? Default(m.GetParameters()[0].ParameterType) });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return;
            }
            if (result is IEnumerator e2) b.StartCoroutine(e2);
        }

        static object Default(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }

        internal static void Send(GameObject go, string name, object arg)
        {
            foreach (var m in go.Components.OfType<MonoBehaviour>().ToArray()) Call(m, name, arg);
        }

        // 向所有对象广播一条消息（OnApplicationPause/Focus/Quit）
        public static void Broadcast(string name, object arg = null)
        {
            foreach (var go in AllObjects()) if (go.activeInHierarchy) Send(go, name, arg);
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour m && c.gameObject.activeInHierarchy) Wake(m);
        }

        static void Wake(MonoBehaviour m)
        {
            if (!m.Awoken)
            {
                m.Awoken = true;
                Call(m, "Awake");
            }
            if (m.enabled && !m.Destroyed)
            {
                Call(m, "OnEnable");
                if (!m.Started && !Pending.Contains(m)) Pending.Add(m);
            }
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            Walk(go.transform, t => t == go.transform || t.gameObject.activeSelf, t =>
            {
                foreach (var m in t.gameObject.Components.OfType<MonoBehaviour>().ToArray())
                {
                    if (active) Wake(m);
                    else if (m.enabled)
                    {
                        Call(m, "OnDisable");
                        foreach (var r in m.Routines) r.Done = true;
                    }
                }
            });
        }

        internal static Object Clone(Object original, Transform parent)
        {
            if (original is Component comp)
            {
                var go = (GameObject)Clone(comp.gameObject, parent);
                return go.GetComponent(comp.GetType());
            }
            // Objects other than GameObjects and components are returned as they are, not copied,
            // whereas Unity's Instantiate clones any Object, such as a ScriptableObject.
            if (!(original is GameObject src)) return original;
            var copy = CloneTree(src, parent);
            copy.name = src.name + "(Clone)";
            if (copy.activeInHierarchy) ActiveChanged(copy, true);
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent)
        {
            var go = new GameObject(src.name, src.transform is RectTransform);
            go.tag = src.tag;
            go.Placeholder = src.Placeholder;
            if (!src.activeSelf) typeof(GameObject).GetField("_activeSelf", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(go, false);
            go.transform.CopyFrom(src.transform);
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (var c in src.Components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                // Fields are copied shallowly, private ones included (readonly reference fields
                // excepted), so a field pointing at an object inside the source still points at
                // the source's object. Unity copies only serialized fields and remaps references
                // within the cloned hierarchy to the copies.
                foreach (var f in FieldsOf(c.GetType())) f.SetValue(n, f.GetValue(c));
                go.Attach(n);
            }
            foreach (var child in src.transform.Children) CloneTree(child.gameObject, go.transform);
            return go;
        }

        static IEnumerable<FieldInfo> FieldsOf(Type t)
        {
            for (; t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly || f.FieldType.IsValueType) yield return f;
        }

        internal static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.Destroyed) return;
            if (obj is GameObject go)
            {
                var all = new List<Transform>();
                Walk(go.transform, t => true, all.Add);
                bool active = go.activeInHierarchy;
                foreach (var t in all)
                    foreach (var m in t.gameObject.Components.OfType<MonoBehaviour>().ToArray())
                    {
                        if (active && m.enabled && m.Awoken) Call(m, "OnDisable");
                        if (m.Awoken) Call(m, "OnDestroy");
                        foreach (var r in m.Routines) r.Done = true;
                    }
                foreach (var t in all)
                {
                    foreach (var c in t.gameObject.Components) c.Destroyed = true;
                    t.gameObject.Destroyed = true;
                }
                if (go.transform.parent != null) go.transform.parent.Children.Remove(go.transform);
                Roots.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour m && m.Awoken)
                {
                    if (m.enabled && m.gameObject.activeInHierarchy) Call(m, "OnDisable");
                    Call(m, "OnDestroy");
                    foreach (var r in m.Routines) r.Done = true;
                }
                c.Destroyed = true;
                c.gameObject.Components.Remove(c);
            }
            else obj.Destroyed = true;
        }

        internal static IEnumerator Later(float seconds, Action action)
        {
            yield return new WaitForSeconds(seconds);
            action();
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.Components).OfType<MonoBehaviour>()
                .Where(m => m.enabled && !m.Destroyed).ToList();
        }

        // 推进一帧：Start、FixedUpdate、Update、协程、LateUpdate
        public static void Step(float delta)
        {
            Time.Advance(delta);
            FrameCount++;
            while (Pending.Count > 0)
            {
                var list = Pending.ToArray();
                Pending.Clear();
                foreach (var m in list)
                {
                    if (m.Started || m.Destroyed) continue;
                    m.Started = true;
                    Call(m, "Start");
                }
            }
            var live = Live();
            // FixedUpdate runs exactly once per Step whatever delta is, whereas Unity runs it zero
            // or more times per frame on its fixed timestep.
            foreach (var m in live) if (!m.Destroyed) Call(m, "FixedUpdate");
            foreach (var m in live) if (!m.Destroyed) Call(m, "Update");
            foreach (var m in live)
            {
                foreach (var r in m.Routines.ToArray())
                {
                    if (m.Destroyed) break;
                    try { r.Step(); }
                    catch (Exception e) { r.Done = true; Debug.LogException(e); }
                }
                m.Routines.RemoveAll(r => r.Done);
            }
            foreach (var m in live) if (!m.Destroyed) Call(m, "LateUpdate");
            Net.Poll();
        }

        // 清空场景（测试或重启时）
        public static void Reset()
        {
            foreach (var r in Roots.ToArray()) Destroy(r);
            Roots.Clear();
            Pending.Clear();
            Time.Reset();
            PlayerPrefs.Unload();
        }
    }
}
