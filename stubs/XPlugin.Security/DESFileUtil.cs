// Stand-in for the XPlugin.Security plug-in: reads and writes DES-encrypted UTF-8 text files.
using System.IO;
using System.Text;

namespace XPlugin.Security
{
    /// <summary>
    /// A text file stored as the DES-CBC/PKCS7 encryption of its UTF-8 bytes (no BOM).
    /// </summary>
    public static class DESFileUtil
    {
        /// <summary>
        /// Reads and decrypts the whole file. Throws like File.ReadAllBytes for a missing file and
        /// a CryptographicException for a file not encrypted with this key and IV.
        /// </summary>
        public static string ReadAllText(string path, byte[] key, byte[] iv)
        {
            byte[] plain = DESUtil.Decrypt(File.ReadAllBytes(path), key, iv);
            using (StreamReader reader = new StreamReader(new MemoryStream(plain), Encoding.UTF8, true))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Encrypts the text and replaces the file with it.
        /// </summary>
        public static void WriteAllText(string path, string text, byte[] key, byte[] iv)
        {
            byte[] plain = new UTF8Encoding(false).GetBytes(text ?? string.Empty);
            File.WriteAllBytes(path, DESUtil.Encrypt(plain, key, iv));
        }
    }
}
