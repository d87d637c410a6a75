/*
 * MonoBehaviour root of the game. On Awake it registers itself as the entrance, keeps itself and
 * the main camera across scene loads, and starts a multi-frame init that sets up the UI canvas and
 * the common and SDK managers, then creates GameContext. Unity callbacks are re-raised as events,
 * so managers and models can subscribe without being MonoBehaviours. The pause and focus callbacks
 * share two flags to decide which app event to raise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using com.bribevex.Common;

namespace com.bribevex.Context.Game
{
	public class GameRoot : ContextRoot<GameRoot, GameContext>
	{
		public event Action<float> UpdateEvent;
		public event Action<float> FixedUpdateEvent;
		public event Action<float> LateUpdateEvent;
		public event Action DestroyEvent;
		public event Action WhenAppActive;
		public event Action WhenAppInactive;

		bool _isPause = false;
		bool _isFocus = false;

		void Awake()
		{
			// s_Instance is set first; InitAsync later assigns Context through it.
			s_Instance = this;
			ContextEntranceUtils.Entrance = Entrance.Game;
			ContextEntranceUtils.EntranceRoot = this;

			// 保证游戏永久运行
			DontDestroyOnLoad(this.gameObject);
			// Passing the Camera component keeps its whole GameObject across scene loads.
			DontDestroyOnLoad(Camera.main);

			Application.targetFrameRate = 30;
			Screen.sleepTimeout = SleepTimeout.NeverSleep;

			Init();
		}

		// Update is called once per frame
		void Update()
		{
			// Subscribers receive seconds since the last frame; the null-conditional skips the
			// call when nobody has subscribed.
			UpdateEvent?.Invoke(Time.deltaTime);
		}

		void FixedUpdate()
		{
			FixedUpdateEvent?.Invoke(Time.fixedDeltaTime);
		}

		void LateUpdate()
		{
			LateUpdateEvent?.Invoke(Time.deltaTime);
		}

		protected override void OnDestroy()
		{
			DestroyEvent?.Invoke();

			GC.Collect();
		}

		/// <summary>
		/// Both flags are cleared each time the object is enabled.
		/// </summary>
		void OnEnable()
		{
			_isPause = false;
			_isFocus = false;
		}

		void OnApplicationPause()
		{
            // Pause and focus handling apply only on mobile platforms; elsewhere these callbacks
            // return at once.
            if (!Application.isMobilePlatform) return;
			LogManager.Log("OnApplicationPause isPause " + _isPause + " isFocus " + _isFocus);

			// The first pause call raises WhenAppActive and sets _isPause; a later pause call made
			// while _isPause is set only sets _isFocus.
			if (false == _isPause)
			{
				if (null != WhenAppActive)
				{
					WhenAppActive();
				}
			}
			else
			{
				_isFocus = true;
			}

			_isPause = true;
		}

		void OnApplicationFocus()
		{
            if (!Application.isMobilePlatform) return;
			LogManager.Log("OnApplicationPause isPause " + _isPause + " isFocus " + _isFocus);

			// Once both flags are set, a focus call raises WhenAppInactive and clears them; if
			// only _isPause is set, it sets _isFocus. Example: pause (isPause true,
			// WhenAppActive), focus (isFocus true), focus again (WhenAppInactive, both false).
			if (_isFocus && _isPause)
			{
				if (null != WhenAppInactive)
				{
					WhenAppInactive();
				}
				_isPause = false;
				_isFocus = false;
			}

			if (_isPause)
			{
				_isFocus = true;
			}

			// Notifications are reset and anti-addiction is re-initialised on every mobile focus
			// call, whatever the flag state.
			ChannelSDK.IOSNotificationManager.ResetNotification();

			Singleton<SDK.AntiAddictionManager>.Instance.Init();
		}

        /// <summary>
        /// Bound to the input device's escape signal in InitAsync.
        /// </summary>
        private void OnClickEscape()
        {
            UnitySingletonPersistent<SDK.PlatformDevice>.Instance.QuitApp();
        }

		static bool _isApplicationQuited;
		public static bool IsApplicationQuited
		{
			get { return _isApplicationQuited; }
		}

		/// <summary>
		/// _isApplicationQuited is static, so IsApplicationQuited stays true for any later caller
		/// and the quit log is written only once.
		/// </summary>
		void OnApplicationQuit()
		{
			if (false == _isApplicationQuited)
			{
				LogManager.LogInfo("OnApplicationQuit!");
			}

			_isApplicationQuited = true;
		}

		void Init()
		{
			// Init work runs as a coroutine on the entrance root registered earlier in Awake.
			ContextEntranceUtils.StaticStartCoroutine(InitAsync());
		}

		IEnumerator InitAsync()
		{
			yield return null;
			{
				Singleton<IFix.InjectFix>.Instance.Inject();
				//初始化UI画布
				Singleton<Context.UI.UIModel>.Instance.UICanvasGo = GameObject.FindWithTag(Tag.UIRoot.ToString());
				// Without an object tagged UIRoot the whole init stops here, so GameContext is
				// never created.
				if (null == Singleton<Context.UI.UIModel>.Instance.UICanvasGo)
				{
					LogManager.LogError("无法找到UICanvasGo");
					yield break;
				}

				Singleton<LogManager>.Instance.StartWatch();

				// The seed comes from the UTC time's binary form cast to int, which keeps its low
				// 32 bits.
				System.DateTime dateTime = System.DateTime.Now;
				dateTime = dateTime.ToUniversalTime();
				UnityEngine.Random.InitState((int)dateTime.ToBinary());

				Singleton<LogManager>.Instance.PrintWatch("GameRoot:Init");

				// Yielding the coroutine waits for CommonManager to finish its init before the
				// watch is printed and the SDK step runs.
				yield return Singleton<CommonManager>.Instance.InitAsync();

				Singleton<LogManager>.Instance.PrintWatch("CommonManager.Instance.Init");
			}

			yield return null;
			{
				UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.Init();
				// Ticks are hooked only after both managers have been initialised.
				UpdateEvent += Singleton<CommonManager>.Instance.Tick;
				UpdateEvent += UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.Tick;
				FixedUpdateEvent += UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.FixedTick;

                UnitySingletonPersistent<SDK.InputDevice>.Instance.OnEscapeSignal.AddListener(OnClickEscape);
			}

			yield return null;
			{
				SDK.GameObjectHelper.TouchComponent<ClientDebug>(this.gameObject);
				// GameContext is created last, with this root as its view, after the canvas and
				// managers are set up.
				s_Instance.Context = new GameContext(this);
			}
		}
	}

}
