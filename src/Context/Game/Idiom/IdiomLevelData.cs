/*
 * A serializable container holding a list of IdiomData puzzles.
 */
using System;
using System.Collections.Generic;
namespace com.bribevex.Context.Game.Idiom
{
	[Serializable]
	public class IdiomLevelData
	{
		public List<IdiomData> IdiomDatas = new List<IdiomData>();
	}
}
