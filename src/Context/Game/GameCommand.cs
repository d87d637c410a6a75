/*
 * Game startup commands. GameStartCommand runs a coroutine that binds shared managers across
 * contexts, starts the UI and feature contexts, initialises every registered model, hooks ticking
 * and app events, then moves on to login. GameBaseCommand gives other commands GameModel and
 * IGSService by injection. SendCGMessageCommand carries its message and send options in a nested
 * CommandParam.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using com.bribevex.Common;

namespace com.bribevex.Context.Game
{
	public abstract class GameBaseCommand : CommandBase
	{
		[Inject]
		public GameModel Model { set; get; }
		[Inject]
		public IGSService Service { set; get; }
	}

	public class GameStartCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject ContextView { set; get; }

		public override void Execute()
		{
			// Execute returns at once, and the work is spread over frames by a coroutine started
			// on the entrance root, since a Command is not a MonoBehaviour.
			ContextEntranceUtils.StaticStartCoroutine(InitContextAsync());
		}

		IEnumerator InitContextAsync()
		{
			yield return null;
			{
				// Bound with CrossContext so the contexts started below can inject these same
				// singleton instances.
				InjectionBinder.Bind<CommonManager>().ToValue(Singleton<CommonManager>.Instance).ToSingleton().CrossContext();
				InjectionBinder.Bind<SDK.UnitySDKManager>().ToValue(UnitySingletonPersistent<SDK.UnitySDKManager>.Instance).ToSingleton().CrossContext();

				// The UI context is started first, with no parent and no model; the rest are
				// parented under the game's context view and given their singleton model.
				ContextUtils.StartContext<Context.UI.UIRoot>(null, null);
				ContextUtils.StartContext<Context.Game.GuangBo.GuangBoRoot>(ContextView.transform, Singleton<Context.Game.GuangBo.GuangBoModel>.Instance);
				ContextUtils.StartContext<Context.Game.Idiom.IdiomRoot>(ContextView.transform, Singleton<Context.Game.Idiom.IdiomModel>.Instance);
				ContextUtils.StartContext<Context.Game.Activity.ActivityRoot>(ContextView.transform, Singleton<Context.Game.Activity.ActivityModel>.Instance);
				ContextUtils.StartContext<Context.Game.Login.LoginRoot>(ContextView.transform, Singleton<Context.Game.Login.LoginModel>.Instance);
				ContextUtils.StartContext<Context.Game.Player.PlayerRoot>(ContextView.transform, Singleton<Context.Game.Player.PlayerModel>.Instance);
				ContextUtils.StartContext<Context.Game.Scene.SceneRoot>(ContextView.transform, Singleton<Context.Game.Scene.SceneModel>.Instance);
				ManagerMediator.GameRecord.RoleId = 0;
			}

			yield return null;
			{
				foreach (IModelSingleton modelSingleton in ContextUtils.AllModelSingletons)
				{
					// Each model is wrapped on its own, so an exception in one model's Init or
					// OnLoadData is logged and the remaining models still load; if Init throws,
					// OnLoadData is skipped for that model.
					try
					{
						modelSingleton.Init();
						modelSingleton.OnLoadData();
					}
					catch (Exception exception)
					{
						LogManager.LogException(exception);
					}
				}
			}

			{
				// Subscribed after the model loop above, so these handlers start receiving frames
				// and app events only once every model has been initialised.
				ContextRoot<GameRoot, GameContext>.Instance.UpdateEvent += Singleton<Context.UI.UIModel>.Instance.Tick;
				ContextRoot<GameRoot, GameContext>.Instance.UpdateEvent += ContextUtils.TickModel;
				ContextRoot<GameRoot, GameContext>.Instance.WhenAppInactive += Singleton<GuangBo.GuangBoModel>.Instance.StopGuangBo;
				ContextRoot<GameRoot, GameContext>.Instance.WhenAppActive += Singleton<GuangBo.GuangBoModel>.Instance.PlayGuangBo;
			}

			// Yielding the nested enumerator runs InitLoginAsync to completion inside this
			// coroutine.
			yield return InitLoginAsync();
		}

		IEnumerator InitLoginAsync()
		{
			LogManager.Log("InitLoginAsync");

			// Log files are uploaded only when the system record asks for it; the upload call is
			// not yielded on here.
			if (ManagerMediator.GameRecord.System.IsUploadLogFiles)
			{
				LogManager.LogDataInfo(LogManager.DaDianDefine.InitAfterHotUpdate_1);
				Singleton<CommonManager>.Instance.HttpManager.UploadLogFiles();
			}
			LogManager.Log("InitLoginAsync::UploadLogFiles end");
			// The login flow waits here until the channel SDK's data request finishes.
			yield return ChannelSDK.ChannelSDKInterfaceGlobal.FeiDouGetData();
			LogManager.Log("getdata success");
			{
				bool isMusicOn = ManagerMediator.GameRecord.System.IsMusicOn;
				bool isSoundEffectOn = ManagerMediator.GameRecord.System.IsSoundEffectOn;
				// Short sound effects are stopped when the sound-effect setting is off; music is
				// not touched here.
				if (!isSoundEffectOn)
				{
					ManagerMediator.AudioManager.StopAudio(SDK.Audio.AudioManager.AudioSetType.Short, null);
				}
			}
			yield return null;
			{
				// Login is opened directly when the app info reports a next version or the idiom
				// model flags IsHaveADNoRed; otherwise activity messages are initialised.
				if (true == ConfigManager.AppInfoConfig.IsNextVersion() || Singleton<Idiom.IdiomModel>.Instance.IsHaveADNoRed)
				{
					Singleton<Login.LoginModel>.Instance.GotoLogin();
				}
				else
				{
					// WaitUntil is checked each frame, so the coroutine keeps waiting for as long
					// as IsInitSuccess stays false.
					yield return new WaitUntil(() => { return SDK.RedPacket.RedPacketManager.IsInitSuccess; });
					Singleton<Activity.ActivityModel>.Instance.InitMessage();
				}
			}
		}
	}

	/// <summary>
	/// Command bound to SendCGMessageSignal in GameContext; the signal's CommandParam is injected
	/// as Param.
	/// </summary>
	public class SendCGMessageCommand : GameBaseCommand
	{
		[Inject]
		public CommandParam Param { set; get; }

		public override void Execute()
		{
		}

		/// <summary>
		/// Payload carried by SendCGMessageSignal: the message object, a response callback and two
		/// flags, IgnoreMinSendMessageInterval and IgnoreReconnect.
		/// </summary>
		public class CommandParam
		{
			public object Message;
			public System.Action ResponseCallback;
			public bool IgnoreMinSendMessageInterval;
			public bool IgnoreReconnect;
		}
	}
}
