/*
 * JSON data for one idiom; IsExistExplain is true only when Explain is non-empty, and PinYins
 * splits PinYin on single spaces.
 */
using System;
using UnityEngine;
using com.bribevex.Common;
namespace com.bribevex.Context.Game.Idiom
{
	[Serializable]
	public class IdiomExplainData : JsonData
	{
		public string Idiom;
		public string PinYin;
		public string Explain;
		public string Source;
		public bool IsExistExplain
		{
			get
			{
				return !string.IsNullOrEmpty(Explain);
			}
		}

		public string[] PinYins()
		{
			return PinYin.Split(' ');
		}
	}
}
