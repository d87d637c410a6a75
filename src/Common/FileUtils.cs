/*
 * File helpers create any missing parent directory before writing or copying, and turn a missing
 * file into null on read or a no-op on delete. The same file holds small helpers: list resizing, a
 * zero-safe divide and a packed version number.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace com.bribevex.Common
{
    public static class FileUtils
    {
        public static byte[] ReadAllBytes(string path)
        {
            // A missing file gives null instead of an exception.
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        public static void WriteAllText(string path, string contents)
        {
            CreateParent(path);
            File.WriteAllText(path, contents);
        }

        public static void WriteAllLines(string path, string[] contents)
        {
            CreateParent(path);
            File.WriteAllLines(path, contents);
        }

        public static void FileCopy(string source, string dest)
        {
            CreateParent(dest);
            // Overwrites an existing destination file.
            File.Copy(source, dest, true);
        }

        public static void FileDelete(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        private static void CreateParent(string path)
        {
            var dir = Path.GetDirectoryName(path);
            // A bare file name has no directory part, so nothing is created.
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }
    }

    public static class ContainerUtils
    {
        /// <summary>
        /// 改变列表长度：新增的元素由 create 创建
        /// </summary>
        public static void Resize<T>(this List<T> list, int size, System.Func<T> create)
        {
            if (size < list.Count)
            {
                // Shrinking drops the tail. Growing calls create once per new element, so each
                // slot gets its own value.
                list.RemoveRange(size, list.Count - size);
            }
            while (list.Count < size)
            {
                list.Add(create());
            }
        }

        public static T Last<T>(List<T> list)
        {
            // Expects a non-empty list.
            return list[list.Count - 1];
        }
    }

    public static class MathUtils
    {
        public static float SafeDivideFloat(float a, float b)
        {
            // A zero divisor gives 0 instead of infinity or NaN.
            return b == 0 ? 0 : a / b;
        }
    }

    public static class Version
    {
        public static string GetAndroidAppVersion()
        {
            return Application.version;
        }

        // "1.2.3" => 10203
        public static int GetVersionNum(string version)
        {
            if (string.IsNullOrEmpty(version)) return 0;
            int num = 0;
            foreach (var part in version.Trim().Split('.'))
            {
                // Each part takes two decimal digits: "1.2.3" gives (1*100+2)*100+3 = 10203. A
                // part of 100 or more carries into the part before it.
                num = num * 100 + StringUtils.ToInt(part);
            }
            return num;
        }
    }
}
