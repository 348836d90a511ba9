/*
 * Converts strings to and from Base64 text with AES in CBC mode and PKCS7 padding. Both methods
 * use the same built-in 16-byte key and IV, so Decrypt reverses Encrypt's output only while the
 * two stay identical.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class EnUtil : UnityEngine.MonoBehaviour
{
    void Start()
	{
	}

    public static string Encrypt(string toEncrypt)
    {
        byte[] aesKey = Encoding.UTF8.GetBytes("AES_KEY_16_BYTES");
        byte[] aesIV = Encoding.UTF8.GetBytes("AES_IV_16_BYTES_");

        byte[] toEncryptArr = Encoding.UTF8.GetBytes(toEncrypt);
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = aesKey;
        rDel.IV = aesIV;
        rDel.Mode = CipherMode.CBC;
        rDel.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = rDel.CreateEncryptor();
        // PKCS7 always adds 1 to 16 bytes. A 5-byte input becomes one 16-byte block and a
        // 24-character Base64 string, and an empty string also gives 16 bytes.
        byte[] resultArr = cTransform.TransformFinalBlock(toEncryptArr, 0, toEncryptArr.Length);
        return Convert.ToBase64String(resultArr, 0, resultArr.Length);
    }

    public static string Decrypt(string toDecrypt)
    {
        byte[] aesKey = Encoding.UTF8.GetBytes("AES_KEY_16_BYTES");
        byte[] aesIV = Encoding.UTF8.GetBytes("AES_IV_16_BYTES_");

        byte[] toEncryptArr = Convert.FromBase64String(toDecrypt);

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = aesKey;
        rDel.IV = aesIV;
        rDel.Mode = CipherMode.CBC;
        rDel.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArr = cTransform.TransformFinalBlock(toEncryptArr, 0, toEncryptArr.Length);
        return Encoding.UTF8.GetString(resultArr);
    }
}
