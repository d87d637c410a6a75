/*
 * Persistent Unity singleton whose only shown member, Init, does nothing.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.impl;
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.ZhenYing
{
	/// <summary>
	/// 构建资源矿.
	/// </summary>
	public class ZiYuanKuangBuilder : UnitySingletonPersistent<ZiYuanKuangBuilder>
	{
		public void Init()
		{
		}
	}
}
