/*
 * Static text helpers: DES encryption and decryption that exchange Base64 text, plus two MD5 hex
 * digests. Both DES methods take the key from the first eight characters of the key string and
 * share Keys as the initialisation vector, so text only decrypts with the same key prefix. Both
 * catch any exception and return their input unchanged.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

/// <summary>
/// 字符加密解密
/// </summary>
public class StringEncryption
{
    /// <summary>
    /// Serves as the initialisation vector for both EncryptDES and DecryptDES, so the two
    /// directions must see the same bytes.
    /// </summary>
    static byte[] Keys = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

    /// <summary>
    /// DES加密数据
    /// </summary>
    /// <param name="encryptString">要加密的数据</param>
    /// <param name="encryptKey">密钥</param>
    /// <returns>已加密的数据</returns>
    public static string EncryptDES(string encryptString, string encryptKey)
    {
        try
        {
            // A key shorter than eight characters makes Substring throw, and a prefix that encodes
            // to more than eight UTF-8 bytes is rejected by DES; both cases end in the catch.
            byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
            byte[] rgbIV = Keys;
            byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
            DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            cStream.FlushFinalBlock();
            cStream.Close();
            return Convert.ToBase64String(mStream.ToArray());
        }
        catch
        {
        }
        return encryptString;
    }

    /// <summary>
    /// DES解密数据
    /// </summary>
    /// <param name="decryptString">待解密的数据</param>
    /// <param name="decryptKey">密钥</param>
    /// <returns>解密出来的数据</returns>
    public static string DecryptDES(string decryptString, string decryptKey)
    {
        try
        {
            byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
            byte[] rgbIV = Keys;
            // Input that is not valid Base64 throws here and falls through to being returned
            // unchanged.
            byte[] inputByteArray = Convert.FromBase64String(decryptString);
            DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            cStream.FlushFinalBlock();
            cStream.Close();
            return Encoding.UTF8.GetString(mStream.ToArray());
        }
        catch
        {
        }
        return decryptString;
    }

    public static string GetMD5_32(string s, string _input_charset)
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] t = md5.ComputeHash(Encoding.GetEncoding(_input_charset).GetBytes(s));
        StringBuilder sb = new StringBuilder(32);
        for (int i = 0; i < t.Length; i++)
        {
            // Each byte becomes two lowercase hex digits, giving 32 characters for the 16-byte
            // hash.
            sb.Append(t[i].ToString("x").PadLeft(2, '0'));
        }
        return sb.ToString();
    }

    /// <summary>
    /// 获取16巫MD5
    /// </summary>
    /// <param name="ConvertString"></param>
    /// <returns></returns>
    public static string GetMd5_16(string ConvertString)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        // Takes bytes 4 to 11 of the hash as dash-separated uppercase hex; the dashes are stripped
        // next, leaving 16 characters.
        string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(ConvertString)), 4, 8);
        t2 = t2.Replace("-", string.Empty);
        return t2;
    }
}
