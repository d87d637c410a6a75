/*
 * Abstract bases for game UI: mediators get GameModel injected, and views get GameSignalManager
 * injected.
 */
using UnityEngine;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game
{
	public abstract class GameBaseUIMediator : UIMediator
	{
		[Inject]
		public GameModel Model { set; get; }
	}

	public abstract class GameBaseUIView : UIView
	{
		[Inject]
		public GameSignalManager SignalManager { set; get; }
	}
}
