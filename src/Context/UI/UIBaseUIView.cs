/*
 * Abstract base that hands every UI view the UISignalManager by property injection.
 */
using com.bribevex.SDK.UI;
using com.bribevex.Common;
using JetBrains.Annotations;

namespace com.bribevex.Context.UI
{
	public abstract class UIBaseUIView : UIView
	{
		[Inject]
		public UISignalManager SignalManager { get; set; }
	}
}
