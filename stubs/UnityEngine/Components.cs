// Stand-in for the Unity engine: the built-in components the game touches. No rendering or sound: they keep
// what is set on them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // Unity returns the first enabled camera tagged MainCamera. This stub takes the
                // first active object with that tag and gives null if that object has no Camera.
                var go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
        public RenderTexture targetTexture;
    }

    public sealed class Canvas : Behaviour
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
        public bool overrideSorting;
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
        public Material material;
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Empty body here, while Unity's Clear removes the system's live particles.
        /// </summary>
        public void Clear() { }
    }

    public sealed class Animation : Behaviour
    {
        public string PlayingClip { get; private set; }
        public bool isPlaying { get { return PlayingClip != null; } }
        public AnimationClip clip;
        /// <summary>
        /// Returns true even with no clip set, recording an empty clip name; Unity's Play returns
        /// false when there is no clip to play.
        /// </summary>
        public bool Play() { PlayingClip = clip == null ? "" : clip.name; return true; }
        public bool Play(string animation) { PlayingClip = animation; return true; }
        public void Stop() { PlayingClip = null; }
    }

    public sealed class AnimationClip : Object { public float length; }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }

    public sealed class AudioListener : Behaviour { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> _calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { _calls.Add(call); }
        public void RemoveListener(UnityAction call) { _calls.Remove(call); }
        public void RemoveAllListeners() { _calls.Clear(); }
        public void Invoke() { foreach (var c in _calls.ToArray()) c(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> _calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { _calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { _calls.Remove(call); }
        public void RemoveAllListeners() { _calls.Clear(); }
        public void Invoke(T0 arg0) { foreach (var c in _calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine
{
    public enum KeyCode { None, Escape, Return, Space }

    // 键盘输入：宿主按下的键只在下一帧有效
    public static class Input
    {
        static readonly System.Collections.Generic.HashSet<KeyCode> Down = new System.Collections.Generic.HashSet<KeyCode>();
        static int s_Frame = -1;
        public static void Press(KeyCode key)
        {
            Down.Add(key);
            s_Frame = Engine.FrameCount + 1;
        }
        public static bool GetKeyDown(KeyCode key) { return Engine.FrameCount == s_Frame && Down.Contains(key); }
    }
}

// 游戏引用了场景和视频的命名空间，但没有调用其中的成员
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.Video
{
    public sealed class VideoPlayer : Behaviour { }
}
