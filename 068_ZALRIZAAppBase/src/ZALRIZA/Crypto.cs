using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZALRIZA
{
    /// <summary>
    /// AES 加密/解密文本（报表模板文件）
    /// </summary>
    public static class Crypto
    {
        /// <summary>
        /// Encrypts the text with AES-256 (CBC, PKCS7). The key is the SHA-256 hash of the given key text;
        /// a random IV is written before the cipher text, and the whole is returned as Base64.
        /// </summary>
        public static string AesEncrypt(string text, string key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = KeyBytes(key);
                aes.GenerateIV();
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        var data = Encoding.UTF8.GetBytes(text ?? string.Empty);
                        cs.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Decrypts what AesEncrypt wrote with the same key; a wrong key or damaged text throws a CryptographicException
        /// (or, when the garbled last block still ends in valid padding, gives other text).
        /// </summary>
        public static string AesDecrypt(string text, string key)
        {
            var all = Convert.FromBase64String(text);
            using (var aes = Aes.Create())
            {
                aes.Key = KeyBytes(key);
                var iv = new byte[aes.BlockSize / 8];
                if (all.Length < iv.Length) throw new CryptographicException("The text is too short to hold an IV.");
                Array.Copy(all, iv, iv.Length);
                aes.IV = iv;
                using (var ms = new MemoryStream(all, iv.Length, all.Length - iv.Length))
                using (var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var reader = new StreamReader(cs, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        private static byte[] KeyBytes(string key)
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
            }
        }
    }
}
