/*
 * Command that opens the QiPao dynamic UI effect under the injected Parent, then writes the
 * injected Content into the first Text in the view passed to Play's callback.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.UI
{
	public class QiPaoCommand : UIBaseCommand
	{
		[Inject]
		public string Content { set; get; }
		[Inject]
		public Transform Parent { set; get; }

		public override void Execute()
		{
			var ui_effect = ManagerMediator.UIDynamicEffectManager.Open(
				UIDynamicEffectName.QiPao,
				Parent,
				null);
			ui_effect.Play(
				(viewGameObject) =>
				{
					// Either null check returns quietly, leaving the effect playing without its
					// text set.
					if (null == viewGameObject)
					{
						return;
					}
					var text = viewGameObject.GetComponentInChildren<Text>();
					if (null == text)
					{
						return;
					}
					text.text = Content;
				});
		}
	}
}
