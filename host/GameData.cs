// The start's data step: makes the files the game reads from the plain data in data/ — the
// encrypted database (Data.bytes) and the first save (Cache) — and puts them in the game's
// package (dataPath/assets), from where Client copies them on its first start.
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;
using XPlugin.Security;

namespace Host
{
    public static class GameData
    {
        public static void Install(string dataFolder)
        {
            string package = Path.Combine(Application.dataPath, "assets");
            Directory.CreateDirectory(package);
            string plain = Path.Combine(package, "Data.db");
            File.Delete(plain);
            using (SqliteConnection db = new SqliteConnection("Data Source=" + plain + ";Pooling=False"))
            {
                db.Open();
                using (SqliteCommand command = db.CreateCommand())
                {
                    command.CommandText = File.ReadAllText(Path.Combine(dataFolder, "Data.sql"));
                    command.ExecuteNonQuery();
                }
            }
            File.WriteAllBytes(Path.Combine(package, "Data.bytes"), DESUtil.DefaultEncrypt(File.ReadAllBytes(plain)));
            File.Delete(plain);
            DESFileUtil.WriteAllText(Path.Combine(package, "Cache"), File.ReadAllText(Path.Combine(dataFolder, "Cache.json")), DESKey.DefaultKey, DESKey.DefaultIV);
            // A new package replaces the database Client copied from the last one; the save stays.
            File.Delete(Path.Combine(Application.dataPath, "Data.bytes"));
        }
    }
}
