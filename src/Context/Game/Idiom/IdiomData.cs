/*
 * Holds one puzzle's grid cells, answer and barrier indices and idiom strings read from JSON, plus
 * layout values computed at runtime. Init shuffles the answers on levels other than 1, fills Pos
 * with each cell's coordinates, and derives Scale and Position from the grid's bounding box. Init
 * must run before a lookup by coordinates, because that lookup searches Pos. Both GetIdiomWord
 * overloads return null on a miss.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.Common;
namespace com.bribevex.Context.Game.Idiom
{
	/// <summary>
    /// 成语数据
    /// </summary>
	[Serializable]
	public class IdiomData : JsonData
	{
		public List<IdiomWord> IdiomWords = new List<IdiomWord>();
		/// <summary>
        /// 等级
        /// </summary>
		public int Level;

		/// <summary>
        /// 成语解释
        /// </summary>
		[NonSerializedAttribute]
		public IdiomExplainLevelData IdiomExplainLevelData;
		public List<int> Answers = new List<int>();
		public List<int> Barriers = new List<int>();
		public List<string> Idioms = new List<string>();
		/// <summary>
		/// Pos runs parallel to IdiomWords: entry i is word i's (X, Y), so an index found here is
		/// also an index into IdiomWords.
		/// </summary>
		[NonSerialized] public List<KeyValuePair<int, int>> Pos = new List<KeyValuePair<int, int>>();
		[NonSerialized] public Vector2 Scale, Position;
    public void Init ()
    {
        int minX, maxX, minY, maxY, width, height, size;
        float scale, offsetX, offsetY;
        // Level 1 keeps Answers in loaded order; every other level rebuilds it as a random
        // permutation, moving one randomly chosen element at a time.
        if (Level != 1)
        {
            List<int> shuffled = new List<int>();
            while (Answers.Count > 0)
            {
                int pick = UnityEngine.Random.Range(0, Answers.Count);
                shuffled.Add(Answers[pick]);
                Answers.RemoveAt(pick);
            }
            Answers = shuffled;
        }
        Pos.Clear();
        // The bounds start from the first word, so Init needs at least one word.
        minX = IdiomWords[0].X;
        maxX = IdiomWords[0].X;
        minY = IdiomWords[0].Y;
        maxY = IdiomWords[0].Y;
        for (int i = 0; i < IdiomWords.Count; i++)
        {
            if (minX > IdiomWords[i].X) minX = IdiomWords[i].X;
            if (maxX < IdiomWords[i].X) maxX = IdiomWords[i].X;
            if (minY > IdiomWords[i].Y) minY = IdiomWords[i].Y;
            if (maxY < IdiomWords[i].Y) maxY = IdiomWords[i].Y;
            Pos.Add(new KeyValuePair<int, int>(IdiomWords[i].X, IdiomWords[i].Y));
        }
        width = maxX - minX + 1;
        height = maxY - minY + 1;
        size = Math.Max(width, height);
        // A longest side of up to 7 cells uses 1.3, exactly 8 uses 1.145, and 9 or more uses 1.02.
        scale = size <= 7 ? 1.3f : (size == 8 ? 1.145f : 1.02f);
        Scale = new Vector2(scale, scale);
        offsetX = 0f;
        offsetY = 0f;
        // A grid under 7 cells is offset by half the missing cells' span at the 1.3 scale, e.g.
        // width 5 gives 2 × (WordSize + WordInterval) × 0.65 on x; the height offset is negative
        // on y.
        if (width < 7)
        {
            offsetX = (7 - width) * (Singleton<IdiomModel>.Instance.WordSize + Singleton<IdiomModel>.Instance.WordInterval) * 0.5f * 1.3f;
        }
        if (height < 7)
        {
            offsetY = -(7 - height) * (Singleton<IdiomModel>.Instance.WordSize + Singleton<IdiomModel>.Instance.WordInterval) * 0.5f * 1.3f;
        }
        Position = new Vector2(offsetX, offsetY);
    }
		/// <summary>
        /// 通过索引获取成语孔位
        /// </summary>
        /// <param name="index">下标</param>
        /// <returns></returns>
        [IFix.Core.IDTag(0)]
        public IdiomWord GetIdiomWord(int index)
        {
            if (index < 0 || index >= IdiomWords.Count)
            {
                LogManager.LogError("index out length: ", index);
                return null;
            }
            return IdiomWords[index];
        }

        /// <summary>
        /// 通过坐标获取成语孔位
        /// </summary>
        /// <param name="x">x轴</param>
        /// <param name="y">y轴</param>
        /// <returns></returns>
        [IFix.Core.IDTag(1)]
        public IdiomWord GetIdiomWord(int x, int y)
        {
            // Finds the first Pos entry equal to the pair; if no cell sits there, the method
            // returns null.
            int index = Pos.IndexOf(new KeyValuePair<int, int>(x, y));
            if (index < 0) return null;
            return GetIdiomWord(index);
        }

        /// <summary>
        /// 是否是答案
        /// </summary>
        /// <param name="index">下标</param>
        /// <returns></returns>
        public bool IsAnswer(int index)
        {
            return Answers.Contains(index);
        }

        /// <summary>
        /// 是否是障碍
        /// </summary>
        /// <param name="index">下标</param>
        /// <returns></returns>
        public bool IsBarrier(int index)
        {
            return Barriers.Contains(index);
        }
	}
}
