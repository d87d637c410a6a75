/*
 * Abstract bases for scene commands: each gets SceneModel and SceneSignalManager injected, and
 * message-handling commands also get the message content as an injected Object.
 */
using System;
using com.bribevex.Common;
using strange.extensions.command.impl;

namespace com.bribevex.Context.Game.Scene
{
	public abstract class SceneBaseCommand : CommandBase
	{
		[Inject]
		public SceneModel Model { set; get; }
		[Inject]
		public SceneSignalManager SignalManager { set; get; }
	}

	public abstract class SceneBaseMessageHandleCommand : SceneBaseCommand, IMessageHandleCommand
	{
		[Inject]
		public Object MessageContent { set; get; }
	}
}
