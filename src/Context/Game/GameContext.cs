/*
 * Strange IoC context for the game. MapBindings registers the game signal manager, model and start
 * command, binds IGSService to GSService across contexts, and routes SendCGMessageSignal to
 * SendCGMessageCommand.
 */
using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.command.impl;
using strange.extensions.injector.impl;
using strange.extensions.context.api;
using com.bribevex.Common;

namespace com.bribevex.Context.Game
{
	public class GameContext : SignalMVCSContext<GameStartSignal>
	{
		public GameContext(MonoBehaviour view)
			: base(view)
		{
		}

		override public IContext Start()
		{
			IContext context = base.Start();
			// Dispatching only after base.Start means the bindings are mapped before
			// GameStartCommand runs.
			InjectionBinder.GetInstance<GameStartSignal>().Dispatch();
			return context;
		}

		protected override void MapBindings()
		{
			this.MapBindings<GameSignalManager, GameModel, GameStartCommand>
				(Singleton<GameSignalManager>.Instance, Singleton<GameModel>.Instance);
			InjectionBinder.Bind<IGSService>().To<GSService>().ToSingleton().CrossContext();
			CommandBinder.Bind(Singleton<GameSignalManager>.Instance.ServiceSignalManager.SendCGMessageSignal).To<SendCGMessageCommand>();
		}
	}
}
