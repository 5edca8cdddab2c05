/*
 * Encrypts and decrypts text with DES, turning the key and IV strings into eight bytes each.
 * Encrypt and Decrypt use the key as the IV, and the cipher text travels as Base64.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DRAVOTRO.API
{
    /// <summary>
    /// DES 加密解密. Keys and IVs are the first 8 bytes of the given text (padded with zeros);
    /// Encrypt and Decrypt use the key as IV. Cipher text is Base64.
    /// </summary>
    public class DESDecrypt
    {
        static byte[] Bytes8(string text)
        {
            byte[] b = new byte[8];
            byte[] src = Encoding.UTF8.GetBytes(text);
            // UTF-8 bytes are cut to eight or padded with zeros: "abc" gives three bytes followed
            // by five zeros.
            Array.Copy(src, b, Math.Min(8, src.Length));
            return b;
        }

        static ICryptoTransform Transform(string key, string iv, bool encrypt)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider { Key = Bytes8(key), IV = Bytes8(iv) };
            return encrypt ? des.CreateEncryptor() : des.CreateDecryptor();
        }

        static byte[] Run(ICryptoTransform t, byte[] input)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Disposing the CryptoStream writes the final padded block, so the bytes are read
                // from ms only after this block ends.
                using (CryptoStream cs = new CryptoStream(ms, t, CryptoStreamMode.Write))
                {
                    cs.Write(input, 0, input.Length);
                }
                return ms.ToArray();
            }
        }

        public static string Encrypt(string text, string key)
        {
            // UTF-8 bytes are encrypted and the result is Base64-encoded; Decrypt reverses each
            // step.
            return Convert.ToBase64String(Run(Transform(key, key, true), Encoding.UTF8.GetBytes(text)));
        }

        public static string Decrypt(string text, string key)
        {
            return new DESDecrypt().TO_DESDecrypt(text, key, key);
        }

        public string TO_DESDecrypt(string text, string key, string iv)
        {
            return Encoding.UTF8.GetString(Run(Transform(key, iv, false), Convert.FromBase64String(text)));
        }
    }
}
