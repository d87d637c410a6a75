/*
 * Spawns effect prefabs by name and tracks them. Open instantiates a prefab under the given
 * parent, or under the top canvas's parent, and returns a controller. Play places the effect, runs
 * the callback and schedules removal through the manager after a fixed delay. The manager destroys
 * controllers one at a time or by name and drops them from its list.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;
using Object = UnityEngine.Object;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 界面动态效果：预制体在 Resources/Prefabs/UIs/Effects 下，以名字命名
    /// </summary>
    public enum UIDynamicEffectName
    {
        /// <summary>
        /// Each member name must match a prefab file name, because Open loads by the name.
        /// </summary>
        ConsumeTiLi,
        IdiomYunMove,
        QiPao,
        SmokePuff,
    }

    public interface IUIDynamicEffectController
    {
        bool Active { get; }
        void Play(Action<GameObject> onPlay, Action onComplete = null, Transform from = null, Transform to = null);
    }

    /// <summary>
    /// 打开的效果：播放后显示一段时间再销毁
    /// </summary>
    public class UIDynamicEffectController : IUIDynamicEffectController
    {
        /// <summary>
        /// Seconds an effect stays before Play's delayed action removes it.
        /// </summary>
        public const float ShowTime = 2f;

        public readonly UIDynamicEffectName Name;
        public GameObject GameObject { get; private set; }

        public bool Active
        {
            // Becomes false after Destroy, or when Unity destroys the object together with its
            // parent, through the overloaded null check.
            get { return null != GameObject; }
        }

        public UIDynamicEffectController(UIDynamicEffectName name, GameObject gameObject)
        {
            Name = name;
            GameObject = gameObject;
        }

        public void Play(Action<GameObject> onPlay, Action onComplete = null, Transform from = null, Transform to = null)
        {
            if (null != from)
            {
                // Uses world position, so from and the effect may sit under different parents.
                GameObject.transform.position = from.position;
            }
            onPlay?.Invoke(GameObject);
            // The delayed removal and onComplete still run if the effect was destroyed before the
            // delay ends.
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                if (null != to && null != GameObject)
                {
                    GameObject.transform.position = to.position;
                }
                // Goes through the manager, so the controller leaves the list as well as losing
                // its object.
                ManagerMediator.UIDynamicEffectManager.Destroy(this);
                onComplete?.Invoke();
            }, ShowTime);
        }

        public void Destroy()
        {
            if (null != GameObject)
            {
                Object.Destroy(GameObject);
            }
            // Cleared even when Unity has already destroyed the object, so Active stays false.
            GameObject = null;
        }
    }

    public class UIDynamicEffectManager
    {
        private readonly List<UIDynamicEffectController> _controllers = new List<UIDynamicEffectController>();

        public IUIDynamicEffectController Open(UIDynamicEffectName name, Transform parent = null, Transform target = null)
        {
            // Defaults to the parent of the Top sorting-layer canvas.
            parent = parent ?? Context.UI.UIModel.Instance.GetCanvas(Context.UI.SortingLayerType.Top).transform.parent;
            // Unity's Instantiate throws when the prefab fails to load.
            var go = Object.Instantiate(Resources.Load<GameObject>("Prefabs/UIs/Effects/" + name), parent, false);
            go.name = name.ToString();
            var controller = new UIDynamicEffectController(name, go);
            _controllers.Add(controller);
            return controller;
        }

        public void Destroy(UIDynamicEffectName name)
        {
            // FindAll copies the matches first, so removing them in Destroy does not disturb the
            // loop.
            foreach (var controller in _controllers.FindAll(item => item.Name == name))
            {
                Destroy(controller);
            }
        }

        public void Destroy(IUIDynamicEffectController controller)
        {
            // Controllers of any other implementation are ignored.
            var effect = controller as UIDynamicEffectController;
            if (null != effect)
            {
                effect.Destroy();
                _controllers.Remove(effect);
            }
        }
    }
}
