/*
 * Looks up localized strings by id in a dictionary loaded on the first ToContent call and cached
 * after. A missing id logs an error and returns the id's digits, so the screen shows a number
 * instead of nothing. SetText ignores a null Text.
 */
using System.Collections.Generic;
using UnityEngine.UI;

namespace com.bribevex.Common
{
    /// <summary>
    /// 多语言文本：Resources/Texts/Language 中按语言 Id 保存
    /// </summary>
    public static class LanguageManager
    {
        private static Dictionary<string, string> s_Contents;

        public static string ToContent(int languageId)
        {
            s_Contents = s_Contents ?? TextDict.Load("Texts/Language");
            string content;
            if (!s_Contents.TryGetValue(languageId.ToString(), out content))
            {
                LogManager.LogError("Language has no ", languageId);
                return languageId.ToString();
            }
            return content;
        }

        public static void SetText(Text text, string content)
        {
            if (null != text)
            {
                text.text = content;
            }
        }
    }
}
