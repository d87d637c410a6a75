/*
 * Serializable JSON data holding a level number; Init does nothing.
 */
using System;
using UnityEngine;
using com.bribevex.Common;
namespace com.bribevex.Context.Game.Idiom
{
	[Serializable]
	public class IdiomConfig : JsonData
	{
		public int Level;
		public void Init()
		{
		}
	}
}
