/*
 * Turns the saved account, password and proxy password strings into AES ciphertext held as Base64
 * text, and back again. One key and IV are shared by every call, so anything written by
 * EncryptString can be read back by DecryptString.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Thesis.Client.AppCode
{
    /// <summary>
    /// 保存到配置文件的账号和密码的加密（AES，Base64 文本）
    /// </summary>
    public static class Encrypt
    {
        /// <summary>
        /// The SHA-256 hash gives a 32-byte key and the MD5 hash gives a 16-byte IV, which matches
        /// the AES block size. Both are derived from the same fixed string.
        /// </summary>
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("Thesis.Client.SoftSetting"));
        private static readonly byte[] IV = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("Thesis.Client.SoftSetting"));

        public static string EncryptString(string text)
        {
            using (var aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(Key, IV))
            {
                // Null is encrypted as if it were the empty string.
                byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// 解密；空值（第一次启动时没有保存的内容）为 ""
        /// </summary>
        public static string DecryptString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            using (var aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(Key, IV))
            {
                // Text that is not Base64 makes FromBase64String throw a FormatException before
                // any decryption is tried.
                byte[] cipher = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
