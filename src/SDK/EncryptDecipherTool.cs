/*
 * Encodes level text by XORing its UTF-8 bytes with a repeating key and wrapping the result in
 * Base64. Decoding undoes the Base64 step and reuses the same Xor, since XOR with the same key
 * undoes itself.
 */
namespace com.bribevex.SDK
{
    /// <summary>
    /// 关卡文件的加密：与密钥异或后转为 Base64
    /// </summary>
    public static class EncryptDecipherTool_Encrypt
    {
        public const string Key = "cn.word.idiom";

        public static string OnEncryption(string content)
        {
            return System.Convert.ToBase64String(Xor(System.Text.Encoding.UTF8.GetBytes(content)));
        }

        /// <summary>
        /// Modifies the given array in place and returns that same array. Byte i uses key byte i
        /// mod key length.
        /// </summary>
        public static byte[] Xor(byte[] bytes)
        {
            var key = System.Text.Encoding.UTF8.GetBytes(Key);
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= key[i % key.Length];
            }
            return bytes;
        }
    }

    public static class EncryptDecipherTool_Decrypt
    {
        public static string OnDecrypt(string content)
        {
            return System.Text.Encoding.UTF8.GetString(EncryptDecipherTool_Encrypt.Xor(System.Convert.FromBase64String(content.Trim())));
        }
    }
}
