/*
 * Text lookup by TextDictType: a tab-separated resource is read into a name-to-text dictionary
 * when a TextDict is constructed, and GetString finds the entry by the enum member's name and
 * fills {0}-style placeholders when arguments are passed. A missing file yields an empty
 * dictionary, and a missing key logs an error and returns the member name, so an absent entry
 * shows its name instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 文本 Id：文本在 Resources/Texts/TextDict 中，每行 名字\t文本
    /// </summary>
    public enum TextDictType
    {
        /// <summary>
        /// Members are matched by name, not value, so renaming one needs the same rename in the
        /// text file.
        /// </summary>
        AlreadyFull,
        BackHomeCanTiShengJingJie,
        BackHomeCanTiShengXiuWei,
        BackHomeCanXunXian,
        Confirm,
        DontPassAllLevel,
        GetDiamondAndComfirm,
        GetRedPacketCondition,
        GetTiLi,
        HeroTitle,
        HomeLevelUpTitle,
        HuoDe,
        IdiomExplain,
        IdiomSource,
        IdiomTiaoZhanTime,
        IdiomXiuLianAnswer,
        IdiomXiuLianTi,
        IdiomXiuLianTimes,
        JieJiaoXianYou,
        LevelCount,
        LookVideoGetTiLi,
        LookVideoGetTiLiHint,
        Multiply,
        NoEnoughTiShengJingJie,
        NoEnoughTiShengXiuWei,
        NoEnoughTip1,
        NoEnoughTip2,
        NoEnoughTip3,
        NoEnoughXunXian,
        Percent,
        PhoneExchangeTips,
        PhoneFragmentNotEnoughDes,
        PhoneNotLuckNumDes,
        PhoneOpenRedPacketNumTaskDes,
        PhoneProgressExchangeDes,
        PhoneReceivedTitle,
        PhoneRedPacketExchangeTips,
        PhoneResidueDegreeTitle,
        PhoneVideoLuckTitle,
        PhoneVideoTaskDes,
        HintNotEnough,
        Promote1,
        Promote2,
        Promote3,
        RemainTimes,
        ShowPromptSignalType1,
        ShowPromptSignalType2,
        ShowPromptSignalType3,
        ShowPromptSignalType4,
        TiLiAlreadyFull,
        TiLiFull,
        TiLiUseUp,
        XianJing,
        XiuWei,
        XunXian,
        Yuan,
    }

    /// <summary>
    /// 文本字典：按名字取文本，{0} 等处填入参数
    /// </summary>
    public class TextDict
    {
        private readonly Dictionary<string, string> _texts = Load("Texts/TextDict");

        /// <summary>
        /// 读取制表符分隔的文本文件：第一行是列名，之后每行 键\t文本（文本中的 \n 是换行）
        /// </summary>
        public static Dictionary<string, string> Load(string resourcePath)
        {
            var texts = new Dictionary<string, string>();
            var textAsset = Resources.Load<TextAsset>(resourcePath);
            if (null == textAsset)
            {
                LogManager.LogError("text file not found: ", resourcePath);
                return texts;
            }

            // Removing carriage returns lets files with CRLF line ends split the same way as LF
            // files.
            var lines = textAsset.text.Replace("\r", "").Split('\n');
            // Starts at 1 to skip the column-name row.
            for (int i = 1; i < lines.Length; i++)
            {
                var cells = lines[i].Split('\t');
                // Blank or tab-less lines are skipped; columns past the second are ignored.
                if (cells.Length >= 2)
                {
                    // A repeated key keeps the text from its last line.
                    texts[cells[0]] = StringUtils.TransformString(cells[1]);
                }
            }
            return texts;
        }

        public string GetString(TextDictType type, params object[] args)
        {
            string text;
            if (!_texts.TryGetValue(type.ToString(), out text))
            {
                LogManager.LogError("TextDict has no ", type);
                return type.ToString();
            }
            // Without arguments the text is returned unformatted, so literal braces are fine; with
            // arguments they must be valid placeholders or string.Format throws. "Cost {0}" with 5
            // gives "Cost 5".
            return args.Length == 0 ? text : string.Format(text, args);
        }
    }
}
