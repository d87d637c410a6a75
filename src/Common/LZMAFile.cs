/*
 * Compresses a file on a worker task while a coroutine yields each frame until the task finishes.
 * The output is the encoder properties, then the input length as 8 bytes, then the LZMA stream.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading.Tasks;
using SharpCompress.Compressors.LZMA;

namespace com.bribevex.Common
{
    /// <summary>
    /// LZMA 压缩文件：5 字节属性、8 字节原长，然后是压缩数据
    /// </summary>
    public static class LZMAFile
    {
        public static IEnumerator CompressAsync(string inFile, string outFile, Action<float> onProgress)
        {
            var task = Task.Run(() => Compress(inFile, outFile));
            while (!task.IsCompleted)
            {
                yield return null;
            }

            if (task.IsFaulted)
            {
                LogManager.LogException(task.Exception);
            }
            // Progress is reported once, as 1, even when the task failed.
            onProgress?.Invoke(1f);
        }

        private static void Compress(string inFile, string outFile)
        {
            using (var input = File.OpenRead(inFile))
            using (var output = File.Create(outFile))
            using (var lzma = new LzmaStream(new LzmaEncoderProperties(true), false, output))
            {
                // The header goes straight to output before any data passes through the encoder.
                output.Write(lzma.Properties, 0, lzma.Properties.Length);
                // Written in BitConverter's byte order.
                output.Write(BitConverter.GetBytes(input.Length), 0, 8);
                input.CopyTo(lzma);
            }
        }
    }
}
