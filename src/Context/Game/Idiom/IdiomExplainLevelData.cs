/*
 * Groups the explanation entries of one level, looked up by exact idiom string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.Common;
namespace com.bribevex.Context.Game.Idiom
{
	[Serializable]
	public class IdiomExplainLevelData
	{
		public List<IdiomExplainData> IdiomDatas = new List<IdiomExplainData>();
		public int Level;

		public void ToJson()
		{
			// Serializes with JsonUtility, encrypts the text, and writes it to idiomExplain plus
			// Level plus .json, so Level must be set first.
			string encrypted = SDK.EncryptDecipherTool_Encrypt.OnEncryption(JsonUtility.ToJson(this));
			FileUtils.WriteAllText(PathUtils.CombinePath(PathUtils.IdiomExplainFolderPath, "idiomExplain" + Level + ".json"), encrypted);
		}

		public IdiomExplainData GetIdiomExplainData(string idiom)
		{
			// A linear scan returns the first entry whose Idiom equals the argument, or null.
			for (int i = 0; i < IdiomDatas.Count; ++i)
			{
				if (IdiomDatas[i].Idiom.Equals(idiom))
				{
					return IdiomDatas[i];
				}
			}
			return null;
		}
	}
}
