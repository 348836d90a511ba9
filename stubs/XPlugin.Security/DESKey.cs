// Stand-in for the XPlugin.Security plug-in: the default DES key and IV (this stand-in's own, not the original's).
namespace XPlugin.Security
{
    /// <summary>
    /// The 8-byte DES key and IV used by DESUtil.DefaultEncrypt/DefaultDecrypt and passed by the
    /// game to DESFileUtil for its save file. Each read returns a fresh copy.
    /// </summary>
    public static class DESKey
    {
        static readonly byte[] defaultKey = { 0x4D, 0x37, 0xA2, 0x1C, 0xE9, 0x58, 0x0B, 0xD6 };
        static readonly byte[] defaultIV = { 0x93, 0x2E, 0x61, 0xF4, 0x0A, 0xBD, 0x75, 0x18 };

        public static byte[] DefaultKey
        {
            get
            {
                return (byte[])defaultKey.Clone();
            }
        }

        public static byte[] DefaultIV
        {
            get
            {
                return (byte[])defaultIV.Clone();
            }
        }
    }
}
