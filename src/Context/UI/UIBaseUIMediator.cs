/*
 * Abstract base that gives each UI mediator injected access to the shared UIModel and
 * UISignalManager.
 */
using JetBrains.Annotations;
using strange.extensions.mediation.impl;

namespace com.bribevex.Context.UI
{
	public abstract class UIBaseUIMediator : UIMediator
	{
		[Inject]
		public UIModel Model { get; set; }
		
		[Inject]
		public UISignalManager SignalManager { get; set; }
	}
}
