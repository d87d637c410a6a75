/*
 * Minimal 3D actor support. The manager turns a model id into a Resources path and returns a
 * controller that holds that path and the camera's transform as parent. The object is spawned only
 * when the caller runs InstantiateAsync. That call loads and instantiates the prefab at once, then
 * yields for one step. Destroying goes through the manager and destroys immediately.
 */
using System.Collections;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 3D 角色：没有渲染，角色是一个占位对象
    /// </summary>
    public interface IActorController
    {
        GameObject GameObject { get; }
        IEnumerator InstantiateAsync(bool isActive, PrefabPoolManager prefabPoolManager, PrefabPoolManager.PrefabPriority priority);
    }

    public class SceneTankActorController : IActorController
    {
        private readonly string _prefabResourcePath;
        private readonly Transform _parent;

        public GameObject GameObject { get; private set; }

        public SceneTankActorController(string prefabResourcePath, Transform parent)
        {
            _prefabResourcePath = prefabResourcePath;
            _parent = parent;
        }

        public IEnumerator InstantiateAsync(bool isActive, PrefabPoolManager prefabPoolManager, PrefabPoolManager.PrefabPriority priority)
        {
            // Spawning is synchronous, so GameObject is set by the first MoveNext, before the
            // yield.
            GameObject = prefabPoolManager.Spawn(_prefabResourcePath, _parent);
            GameObject.SetActive(isActive);
            yield return null;
        }
    }

    public static class TransformHelper
    {
        public class TransformData
        {
            public Vector3 LocalPosition;
            public Vector3 LocalScale;

            public TransformData(Transform transform)
            {
                // A null transform gives the origin and unit scale.
                LocalPosition = null == transform ? Vector3.zero : transform.localPosition;
                LocalScale = null == transform ? Vector3.one : transform.localScale;
            }
        }
    }

    /// <summary>
    /// 预制体池：从 Resources 实例化
    /// </summary>
    public class PrefabPoolManager
    {
        public enum PrefabPriority
        {
            Low,
            High,
        }

        public GameObject Spawn(string resourcePath, Transform parent)
        {
            // The path goes through PathUtils.GetPathWithoutExtension before Resources.Load.
            return Object.Instantiate(Resources.Load<GameObject>(PathUtils.GetPathWithoutExtension(resourcePath)), parent, false);
        }
    }

    public class ActorObjectManager
    {
        public IActorController CreateUI3DActor(int modelId, Camera camera, TransformHelper.TransformData transformData)
        {
            // Model id 12 becomes the path "Prefabs/Models/12".
            return CreateUI3DActor("Prefabs/Models/" + modelId, camera, transformData);
        }

        public IActorController CreateUI3DActor(string prefabResourcePath, Camera camera, TransformHelper.TransformData transformData)
        {
            // With no camera the parent is null, so the actor is spawned at the scene root.
            return new SceneTankActorController(prefabResourcePath, null == camera ? null : camera.transform);
        }

        public void DestroyObjectImmediately(IActorController actorController)
        {
            if (null != actorController && null != actorController.GameObject)
            {
                // DestroyImmediate removes the object at once, not at the end of the frame; the
                // controller still holds the destroyed reference.
                Object.DestroyImmediate(actorController.GameObject);
            }
        }
    }
}
