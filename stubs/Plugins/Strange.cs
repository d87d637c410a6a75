// Replacement for the StrangeIoC plug-in, written from the game's calls: signals, [Inject]/[PostConstruct],
// injection binder, command binder bound to signals, mediation binder, MVCS context with a context view,
// CrossContext and ContextKeys. Not StrangeIoC's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.signal.api;
using UnityEngine;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class InjectAttribute : Attribute
{
    public object Name { get; private set; }
    public InjectAttribute() { }
    public InjectAttribute(object name) { Name = name; }
}

[AttributeUsage(AttributeTargets.Method)]
public class PostConstruct : Attribute { }

namespace strange.extensions.signal.api
{
    public interface IBaseSignal
    {
        Type[] GetTypes();
        void AddListener(Action<IBaseSignal, object[]> callback);
    }
}

namespace strange.extensions.signal.impl
{
    public class BaseSignal : IBaseSignal
    {
        Action<IBaseSignal, object[]> _baseListeners;
        protected readonly List<Delegate> Listeners = new List<Delegate>();

        public virtual Type[] GetTypes() { return new Type[0]; }
        public void AddListener(Action<IBaseSignal, object[]> callback) { _baseListeners += callback; }

        protected void Add(Delegate d) { if (d != null && !Listeners.Contains(d)) Listeners.Add(d); }
        protected void Remove(Delegate d) { Listeners.Remove(d); }
        public void RemoveAllListeners() { Listeners.Clear(); }

        protected void DispatchAll(object[] args)
        {
            // Listeners run through DynamicInvoke, so an exception thrown by one reaches the
            // dispatcher wrapped in a TargetInvocationException. StrangeIoC's signals call their
            // typed delegates directly, so there the original exception propagates.
            foreach (var d in Listeners.ToArray()) d.DynamicInvoke(args);
            _baseListeners?.Invoke(this, args);
        }
    }

    public class Signal : BaseSignal
    {
        public void AddListener(Action callback) { Add(callback); }
        public void RemoveListener(Action callback) { Remove(callback); }
        public void Dispatch() { DispatchAll(new object[0]); }
    }

    public class Signal<T> : BaseSignal
    {
        public override Type[] GetTypes() { return new[] { typeof(T) }; }
        public void AddListener(Action<T> callback) { Add(callback); }
        public void RemoveListener(Action<T> callback) { Remove(callback); }
        public void Dispatch(T a) { DispatchAll(new object[] { a }); }
    }

    public class Signal<T, U> : BaseSignal
    {
        public override Type[] GetTypes() { return new[] { typeof(T), typeof(U) }; }
        public void AddListener(Action<T, U> callback) { Add(callback); }
        public void RemoveListener(Action<T, U> callback) { Remove(callback); }
        public void Dispatch(T a, U b) { DispatchAll(new object[] { a, b }); }
    }
}

namespace strange.extensions.injector.api
{
    public interface IInjectionBinding
    {
        IInjectionBinding To<T>();
        IInjectionBinding ToValue(object value);
        IInjectionBinding ToSingleton();
        IInjectionBinding ToName(object name);
        IInjectionBinding CrossContext();
    }

    public interface IInjectionBinder
    {
        IInjectionBinding Bind<T>();
        IInjectionBinding Bind(Type type);
        void Unbind<T>(object name = null);
        T GetInstance<T>(object name = null);
        object GetInstance(Type type, object name = null);
        object Inject(object target);
    }
}

namespace strange.extensions.injector.impl
{
    public class InjectionBinding : IInjectionBinding
    {
        readonly InjectionBinder _owner;
        internal readonly Type Key;
        internal object Name;
        internal Type ValueType;
        internal object Value;
        internal bool HasValue, Singleton, Cross;

        internal InjectionBinding(InjectionBinder owner, Type key)
        {
            _owner = owner;
            Key = key;
            ValueType = key;
        }

        public IInjectionBinding To<T>() { ValueType = typeof(T); return this; }
        public IInjectionBinding ToValue(object value) { Value = value; HasValue = true; Singleton = true; return this; }
        public IInjectionBinding ToSingleton() { Singleton = true; return this; }
        public IInjectionBinding ToName(object name) { _owner.Rename(this, name); return this; }
        public IInjectionBinding CrossContext()
        {
            Cross = true;
            _owner.MoveToCross(this);
            return this;
        }
    }

    public class InjectionBinder : IInjectionBinder
    {
        // 所有上下文共享的绑定（CrossContext）
        static readonly InjectionBinder CrossContextBinder = new InjectionBinder(true);
        readonly Dictionary<(Type, object), InjectionBinding> _bindings = new Dictionary<(Type, object), InjectionBinding>();
        readonly bool _isCross;

        InjectionBinder(bool isCross) { _isCross = isCross; }
        public InjectionBinder() : this(false) { }

        public IInjectionBinding Bind<T>() { return Bind(typeof(T)); }
        public IInjectionBinding Bind(Type type)
        {
            var b = new InjectionBinding(this, type);
            _bindings[(type, null)] = b;
            return b;
        }

        public void Unbind<T>(object name = null) { Unbind(typeof(T), name); }
        public void Unbind(Type type, object name = null) { _bindings.Remove((type, name)); }

        internal void Rename(InjectionBinding b, object name)
        {
            var owner = b.Cross ? CrossContextBinder : this;
            owner._bindings.Remove((b.Key, b.Name));
            b.Name = name;
            owner._bindings[(b.Key, name)] = b;
        }

        internal void MoveToCross(InjectionBinding b)
        {
            if (_isCross) return;
            _bindings.Remove((b.Key, b.Name));
            CrossContextBinder._bindings[(b.Key, b.Name)] = b;
        }

        InjectionBinding Find(Type type, object name)
        {
            if (_bindings.TryGetValue((type, name), out var b)) return b;
            if (!_isCross && CrossContextBinder._bindings.TryGetValue((type, name), out b)) return b;
            return null;
        }

        public T GetInstance<T>(object name = null) { return (T)GetInstance(typeof(T), name); }
        public object GetInstance(Type type, object name = null)
        {
            var b = Find(type, name);
            // A missing binding throws InvalidOperationException here, while StrangeIoC reports it
            // with its own InjectionException.
            if (b == null) throw new InvalidOperationException("No injection binding for " + type.Name + (name == null ? "" : " named " + name));
            if (b.HasValue) return b.Value;
            var instance = Activator.CreateInstance(b.ValueType, true);
            if (b.Singleton)
            {
                b.Value = instance;
                b.HasValue = true;
            }
            Inject(instance);
            return instance;
        }

        // 按类型（和名字）注入 [Inject] 属性，然后调用 [PostConstruct] 方法
        public object Inject(object target)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var type = target.GetType();
            foreach (var p in type.GetProperties(flags))
            {
                var attr = p.GetCustomAttribute<InjectAttribute>(true);
                if (attr == null || !p.CanWrite) continue;
                p.SetValue(target, GetInstance(p.PropertyType, attr.Name));
            }
            foreach (var f in type.GetFields(flags))
            {
                var attr = f.GetCustomAttribute<InjectAttribute>(true);
                if (attr != null) f.SetValue(target, GetInstance(f.FieldType, attr.Name));
            }
            foreach (var m in type.GetMethods(flags))
                if (m.IsDefined(typeof(PostConstruct), true)) m.Invoke(target, null);
            return target;
        }
    }
}

namespace strange.extensions.command.api
{
    public interface ICommandBinding
    {
        ICommandBinding To<T>();
    }

    public interface ICommandBinder
    {
        ICommandBinding Bind(object signal);
    }
}

namespace strange.extensions.command.impl
{
    using strange.extensions.signal.impl;

    public abstract class Command
    {
        public IInjectionBinder InjectionBinder { get; set; }
        public abstract void Execute();
    }

    public class CommandBinding : ICommandBinding
    {
        internal readonly List<Type> Commands = new List<Type>();
        public ICommandBinding To<T>() { Commands.Add(typeof(T)); return this; }
    }

    public class CommandBinder : ICommandBinder
    {
        readonly InjectionBinder _injectionBinder;
        public CommandBinder(InjectionBinder injectionBinder) { _injectionBinder = injectionBinder; }

        // 信号派发时创建绑定的命令，按类型注入信号的参数，然后执行
        public ICommandBinding Bind(object signal)
        {
            var s = (BaseSignal)signal;
            var binding = new CommandBinding();
            s.AddListener((sig, args) => Run(binding, sig.GetTypes(), args));
            return binding;
        }

        void Run(CommandBinding binding, Type[] types, object[] args)
        {
            // Each argument is bound by its declared type, so if two arguments share a type, the
            // later value overwrites the earlier one. StrangeIoC's signal command binder rejects
            // such a signal with a value-conflict exception.
            for (int i = 0; i < types.Length; i++) _injectionBinder.Bind(types[i]).ToValue(args[i]);
            try
            {
                foreach (var type in binding.Commands)
                {
                    var command = (Command)Activator.CreateInstance(type, true);
                    command.InjectionBinder = _injectionBinder;
                    _injectionBinder.Inject(command);
                    command.Execute();
                }
            }
            finally
            {
                foreach (var t in types) _injectionBinder.Unbind(t);
            }
        }
    }
}

namespace strange.extensions.mediation.api
{
    public interface IView
    {
        bool RegisteredWithContext { get; set; }
    }

    public interface IMediationBinding
    {
        IMediationBinding To<T>();
    }

    public interface IMediationBinder
    {
        IMediationBinding Bind<T>();
    }
}

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour, IView
    {
        public bool RegisteredWithContext { get; set; }

        /// <summary>
        /// Empty in this stub. StrangeIoC's View registers with its context from Awake, so the view
        /// is injected and its mediators exist before Start; here that happens only when Start
        /// runs.
        /// </summary>
        protected virtual void Awake()
        {
        }

        // 视图在第一帧开始时注册到上下文：打开界面的参数此时已经设置好
        protected virtual void Start()
        {
            if (!RegisteredWithContext) strange.extensions.context.impl.Context.AddView(this);
        }

        protected virtual void OnDestroy()
        {
            strange.extensions.context.impl.Context.RemoveView(this);
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void PreRegister() { }
        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
    }

    public class MediationBinding : IMediationBinding
    {
        internal readonly List<Type> Mediators = new List<Type>();
        public IMediationBinding To<T>() { Mediators.Add(typeof(T)); return this; }
    }

    public class MediationBinder : IMediationBinder
    {
        readonly Dictionary<Type, MediationBinding> _bindings = new Dictionary<Type, MediationBinding>();
        readonly InjectionBinder _injectionBinder;
        public MediationBinder(InjectionBinder injectionBinder) { _injectionBinder = injectionBinder; }

        public IMediationBinding Bind<T>()
        {
            var b = new MediationBinding();
            _bindings[typeof(T)] = b;
            return b;
        }

        internal bool Has(Type viewType) { return _bindings.ContainsKey(viewType); }

        // 视图启动：注入视图，再为它创建中介者，注入视图后 OnRegister
        internal void Register(View view)
        {
            _injectionBinder.Inject(view);
            if (!_bindings.TryGetValue(view.GetType(), out var binding)) return;
            foreach (var type in binding.Mediators)
            {
                var mediator = (Mediator)view.gameObject.AddComponent(type);
                _injectionBinder.Bind(view.GetType()).ToValue(view);
                try { _injectionBinder.Inject(mediator); }
                finally { _injectionBinder.Unbind(view.GetType()); }
                mediator.PreRegister();
                mediator.OnRegister();
            }
        }

        internal void Remove(View view)
        {
            if (!_bindings.TryGetValue(view.GetType(), out var binding)) return;
            foreach (var type in binding.Mediators)
            {
                var mediator = view.gameObject.GetComponents<Mediator>().FirstOrDefault(m => m.GetType() == type);
                if (mediator == null) continue;
                mediator.OnRemove();
                UnityEngine.Object.Destroy(mediator);
            }
        }
    }
}

namespace strange.extensions.context.api
{
    public enum ContextKeys { CONTEXT, CONTEXT_VIEW, CONTEXT_DISPATCHER, CROSS_CONTEXT_DISPATCHER }

    public interface IContext
    {
        IContext Start();
        object GetContextView();
    }
}

namespace strange.extensions.context.impl
{
    using strange.extensions.command.impl;
    using strange.extensions.mediation.impl;

    public class Context : IContext
    {
        static readonly List<Context> Contexts = new List<Context>();
        public static Context firstContext { get { return Contexts.FirstOrDefault(); } }
        public GameObject ContextView { get; private set; }

        public Context(MonoBehaviour view)
        {
            ContextView = view == null ? null : view.gameObject;
            Contexts.Add(this);
        }

        public object GetContextView() { return ContextView; }
        public virtual IContext Start() { return this; }

        internal virtual bool Binds(Type viewType) { return false; }
        internal virtual void Register(View view) { }
        internal virtual void Unregister(View view) { }

        // 视图交给绑定了它的上下文；没有绑定时由第一个上下文注入
        internal static void AddView(View view)
        {
            // StrangeIoC finds a view's context by walking up its transform parents to the nearest
            // ContextView and falls back to the first context only when none is found. This stub
            // ignores the hierarchy and picks the first context whose mediation binder has the
            // view's type.
            var context = Contexts.FirstOrDefault(c => c.Binds(view.GetType())) ?? firstContext;
            if (context == null) return;
            view.RegisteredWithContext = true;
            context.Register(view);
        }

        internal static void RemoveView(View view)
        {
            if (!view.RegisteredWithContext) return;
            var context = Contexts.FirstOrDefault(c => c.Binds(view.GetType()));
            if (context != null) context.Unregister(view);
        }

        // 重新启动游戏前清除所有上下文
        public static void RemoveAll() { Contexts.Clear(); }
    }

    public class MVCSContext : Context
    {
        public InjectionBinder InjectionBinder { get; private set; }
        public CommandBinder CommandBinder { get; private set; }
        public MediationBinder MediationBinder { get; private set; }

        public MVCSContext(MonoBehaviour view) : base(view)
        {
            Start();
        }

        public override IContext Start()
        {
            if (InjectionBinder != null) return this;
            InjectionBinder = new InjectionBinder();
            CommandBinder = new CommandBinder(InjectionBinder);
            MediationBinder = new MediationBinder(InjectionBinder);
            // StrangeIoC's MVCSContext also binds its injection, command and mediation binders and
            // its dispatchers for injection. In this stub, only the context view and the context
            // itself are bound before MapBindings.
            InjectionBinder.Bind<GameObject>().ToValue(ContextView).ToName(ContextKeys.CONTEXT_VIEW);
            InjectionBinder.Bind<IContext>().ToValue(this).ToName(ContextKeys.CONTEXT);
            MapBindings();
            PostBindings();
            Launch();
            return this;
        }

        protected virtual void MapBindings() { }
        protected virtual void PostBindings() { }
        public virtual void Launch() { }

        internal override bool Binds(Type viewType) { return MediationBinder != null && MediationBinder.Has(viewType); }
        internal override void Register(View view) { MediationBinder.Register(view); }
        internal override void Unregister(View view) { MediationBinder.Remove(view); }
    }
}

namespace strange.extensions.dispatcher.api
{
    public interface IDispatcher { }
}

namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public interface IEventDispatcher : strange.extensions.dispatcher.api.IDispatcher { }
}

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
    public class EventDispatcher : strange.extensions.dispatcher.eventdispatcher.api.IEventDispatcher { }
}
