// Stand-in for the XPlugin.Security plug-in: int settings kept AES-encrypted in UnityEngine.PlayerPrefs.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace XPlugin.Security
{
    /// <summary>
    /// Stores each value under its own key in PlayerPrefs as a Base64 string: a random 16-byte IV
    /// followed by the AES-128-CBC/PKCS7 encryption (this stand-in's own key) of "key\nvalue".
    /// A stored string that does not decrypt, or that was made for another key, reads as missing.
    /// </summary>
    public static class PlayerPrefsAES
    {
        static readonly byte[] aesKey =
        {
            0x2F, 0xC4, 0x81, 0x5A, 0x9E, 0x13, 0x67, 0xB0,
            0xD5, 0x3C, 0x08, 0xF1, 0x76, 0xAB, 0x42, 0xE8
        };

        public static bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        /// <summary>
        /// The value stored under key, or defaultValue if none is stored or it cannot be read.
        /// </summary>
        public static int GetInt(string key, int defaultValue)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return defaultValue;
            }

            string text = Decrypt(PlayerPrefs.GetString(key, string.Empty));
            if (text == null)
            {
                return defaultValue;
            }

            string prefix = key + "\n";
            int value;
            if (text.StartsWith(prefix, StringComparison.Ordinal) &&
                int.TryParse(text.Substring(prefix.Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetString(key, Encrypt(key + "\n" + value.ToString(CultureInfo.InvariantCulture)));
        }

        static string Encrypt(string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = aesKey;
                byte[] iv = RandomNumberGenerator.GetBytes(16);
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), iv, PaddingMode.PKCS7);
                byte[] stored = new byte[iv.Length + cipher.Length];
                Buffer.BlockCopy(iv, 0, stored, 0, iv.Length);
                Buffer.BlockCopy(cipher, 0, stored, iv.Length, cipher.Length);
                return Convert.ToBase64String(stored);
            }
        }

        static string Decrypt(string stored)
        {
            try
            {
                byte[] data = Convert.FromBase64String(stored);
                if (data.Length < 32 || data.Length % 16 != 0)
                {
                    return null;
                }
                using (Aes aes = Aes.Create())
                {
                    aes.Key = aesKey;
                    byte[] iv = new byte[16];
                    Buffer.BlockCopy(data, 0, iv, 0, 16);
                    byte[] cipher = new byte[data.Length - 16];
                    Buffer.BlockCopy(data, 16, cipher, 0, cipher.Length);
                    return Encoding.UTF8.GetString(aes.DecryptCbc(cipher, iv, PaddingMode.PKCS7));
                }
            }
            catch (FormatException)
            {
                return null;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }
    }
}
