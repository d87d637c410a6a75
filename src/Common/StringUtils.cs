/*
 * Parsing helpers for table cells: culture-invariant numbers from trimmed text, booleans written
 * as 1/0 or true/false, separator-split int arrays, enum parsing with a fallback and
 * escaped-newline expansion; TypeUtils adds enum checks.
 */
using System;
using System.Globalization;
using System.Text;

namespace com.bribevex.Common
{
    public static class StringUtils
    {
        public static string LinkText(params object[] contents)
        {
            var builder = new StringBuilder();
            foreach (var content in contents)
            {
                // Null items append nothing, so LinkText("a", 1, null) gives "a1".
                builder.Append(content);
            }
            return builder.ToString();
        }

        public static int ToInt(string s)
        {
            // Surrounding whitespace is trimmed first; text that is not a number throws rather
            // than returning a default.
            return int.Parse(s.Trim(), CultureInfo.InvariantCulture);
        }

        public static uint ToUInt(string s)
        {
            return uint.Parse(s.Trim(), CultureInfo.InvariantCulture);
        }

        public static long ToLong(string s)
        {
            return long.Parse(s.Trim(), CultureInfo.InvariantCulture);
        }

        public static ulong ToULong(string s)
        {
            return ulong.Parse(s.Trim(), CultureInfo.InvariantCulture);
        }

        public static float ToFloat(string s)
        {
            // Invariant culture makes "1.5" parse the same way on any device locale.
            return float.Parse(s.Trim(), CultureInfo.InvariantCulture);
        }

        // 表格里的布尔值写作 1/0 或 true/false
        public static bool ToBool(string s)
        {
            s = s.Trim();
            if (s == "1") return true;
            if (s == "0") return false;
            // Anything else goes to bool.Parse, which accepts true/false in any letter case and
            // throws otherwise.
            return bool.Parse(s);
        }

        public static int[] ToIntArray(string s, string separator)
        {
            // Each character of separator splits and empty pieces are dropped, so "1,,2;3" with
            // ",;" gives [1, 2, 3].
            var strings = s.Split(separator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            var result = new int[strings.Length];
            for (int i = 0; i < strings.Length; i++)
            {
                result[i] = ToInt(strings[i]);
            }
            return result;
        }

        // 名字或数字都可以；无法识别时返回默认值
        public static T ToEnum<T>(this string s, T defaultValue)
        {
            if (string.IsNullOrEmpty(s)) return defaultValue;
            try
            {
                var value = Enum.Parse(typeof(T), s.Trim(), true);
                // Enum.Parse also accepts numeric text such as "99", so IsDefined rejects numbers
                // that are not members.
                return Enum.IsDefined(typeof(T), value) ? (T)value : defaultValue;
            }
            catch (ArgumentException)
            {
                return defaultValue;
            }
        }

        // 表格文本中的转义换行
        public static string TransformString(string s)
        {
            return string.IsNullOrEmpty(s) ? s : s.Replace("\\n", "\n");
        }
    }

    public static class TypeUtils
    {
        // 枚举的无效值：-1
        public static T GetEnumInvalid<T>()
        {
            // Gives -1 cast to the enum even when no member has that value.
            return (T)Enum.ToObject(typeof(T), -1);
        }

        public static bool IsEnumDefined<T>(T value)
        {
            return Enum.IsDefined(typeof(T), value);
        }
    }
}
