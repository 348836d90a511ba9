// Stand-in for the XPlugin.Security plug-in: DES-CBC/PKCS7 encryption of byte arrays with this stand-in's default key.
using System;
using System.Security.Cryptography;

namespace XPlugin.Security
{
    /// <summary>
    /// DES in CBC mode with PKCS7 padding. The Default methods use DESKey.DefaultKey and
    /// DESKey.DefaultIV. Decrypting data that was not made with the same key throws a
    /// CryptographicException.
    /// </summary>
    public static class DESUtil
    {
        public static byte[] DefaultEncrypt(byte[] data)
        {
            return Encrypt(data, DESKey.DefaultKey, DESKey.DefaultIV);
        }

        public static byte[] DefaultDecrypt(byte[] data)
        {
            return Decrypt(data, DESKey.DefaultKey, DESKey.DefaultIV);
        }

        internal static byte[] Encrypt(byte[] data, byte[] key, byte[] iv)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            using (DES des = Create(key))
            {
                return des.EncryptCbc(data, iv, PaddingMode.PKCS7);
            }
        }

        internal static byte[] Decrypt(byte[] data, byte[] key, byte[] iv)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            using (DES des = Create(key))
            {
                return des.DecryptCbc(data, iv, PaddingMode.PKCS7);
            }
        }

        static DES Create(byte[] key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            DES des = DES.Create();
            des.Key = key;
            return des;
        }
    }
}
