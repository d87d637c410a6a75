/*
 * Plays sounds through two AudioSource children of this persistent singleton, one looping for
 * music and one for short effects, each created the first time it is needed. PlayAudio picks the
 * source from the id's name and loads the clip from Resources by that name. It sets mute from both
 * the runtime mute set and the game record's music or sound switch, then starts playback. SetMute
 * and StopAudio reach the same sources through GetSource, so a source whose object was destroyed
 * is rebuilt on next use.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 声音 Id：声音文件在 Resources/Audios 下，以 Id 命名
    /// </summary>
    public enum AudioId
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no member.
        /// </summary>
        Button = 1,
        Close,
        Error,
        Right,
        Word,
        WordSign,
        Hint,
        Gold,
        ItemGet,
        LevelUp,
        Build,
        PassLevel,
        PassLevelFirwords,
        XiuWeiPromote,
        HongBaoLaiLa,
        /// <summary>
        /// This is the only member whose name starts with Bgm, so PlayAudio sends only it to the
        /// looping music source.
        /// </summary>
        Bgm,
    }
}

namespace com.bribevex.SDK.Audio
{
    /// <summary>
    /// 声音：音乐和音效各一个 AudioSource，开关关闭时静音
    /// </summary>
    public class AudioManager : UnitySingletonPersistent<AudioManager>
    {
        /// <summary>
        /// Music selects the looping source; Short selects the one-shot effect source.
        /// </summary>
        public enum AudioSetType
        {
            Music,
            Short,
        }

        /// <summary>
        /// Holds one source per set type, filled on demand by GetSource; an entry may point at a
        /// destroyed source, which GetSource replaces.
        /// </summary>
        private readonly Dictionary<AudioSetType, AudioSource> _sources = new Dictionary<AudioSetType, AudioSource>();
        /// <summary>
        /// Holds the set types muted through SetMute; PlayAudio ORs this with the user's switches,
        /// so a runtime mute wins over them.
        /// </summary>
        private readonly HashSet<AudioSetType> _mutes = new HashSet<AudioSetType>();

        public AudioSource GetSource(AudioSetType audioSetType)
        {
            AudioSource source;
            // Unity's overloaded null check also catches a source whose GameObject was destroyed,
            // for example together with its parent.
            if (!_sources.TryGetValue(audioSetType, out source) || null == source)
            {
                var go = new GameObject(audioSetType.ToString());
                go.transform.SetParent(transform, false);
                source = go.AddComponent<AudioSource>();
                // Only music loops; a short effect plays once.
                source.loop = AudioSetType.Music == audioSetType;
                _sources[audioSetType] = source;
            }
            return source;
        }

        /// <summary>
        /// 背景音乐的 Id 以 Bgm 开头
        /// </summary>
        public void PlayAudio(AudioId audioId)
        {
            var audioSetType = audioId.ToString().StartsWith("Bgm") ? AudioSetType.Music : AudioSetType.Short;
            var system = ManagerMediator.GameRecord.System;
            var source = GetSource(audioSetType);
            // Example: for music with IsMusicOn true and no runtime mute, mute is false; turning
            // the music switch off or calling SetMute(Music, true) makes it true. Playback still
            // starts while muted.
            source.mute = _mutes.Contains(audioSetType) || !(AudioSetType.Music == audioSetType ? system.IsMusicOn : system.IsSoundEffectOn);
            source.clip = Resources.Load<AudioClip>("Audios/" + audioId);
            // Play restarts the single source with the new clip, so a new effect cuts off the one
            // still playing on the same source.
            source.Play();
        }

        public void StopAudio(AudioSetType audioSetType, AudioClip clip)
        {
            var source = GetSource(audioSetType);
            // A null clip stops the source unconditionally; otherwise it stops only if that clip
            // is the one loaded, so a stale request does not stop a newer clip.
            if (null == clip || source.clip == clip)
            {
                source.Stop();
            }
        }

        public void SetMute(AudioSetType audioSetType, bool isMute)
        {
            if (isMute)
            {
                _mutes.Add(audioSetType);
            }
            else
            {
                _mutes.Remove(audioSetType);
            }
            // Unmuting here ignores the game record's switches; PlayAudio reapplies them on the
            // next play.
            GetSource(audioSetType).mute = isMute;
        }
    }
}
