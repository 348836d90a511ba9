/*
 * Boots the game headless into a temporary folder and checks what start-up leaves behind: every
 * data table read, the main menu shown, the starting coins and hero, and saved progress that
 * survives a reboot or is wiped by a reset. BootToMainMenu is the shared entry point, which the
 * combat tests also call. Each call boots again, so a test that passes back the folder it got sees
 * what the previous boot stored there. Two tests write their own SQLite files through Database and
 * hand them to the game's DbAccess reader and table loaders directly. Test parallelization is off
 * for the whole assembly because the tests share static state such as Client,
 * MainUIController.Instance and Engine.Exceptions.
 */
using System.IO;
using GameClient;
using Host;
using Microsoft.Data.Sqlite;
using UI;
using UnityEngine.Headless;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class BootTests
    {
        /// <summary>
        /// Boots into a fresh folder (or run); the opening cut-scene is switched off, as in the
        /// client's inspector, unless playCG.
        /// </summary>
        public static string BootToMainMenu(string run = null, bool online = false, bool playCG = false)
        {
            // A random name under the temp path gives each fresh boot an empty folder. Passing an
            // earlier run back boots over the same folder and keeps whatever was saved there.
            run = run ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Path.GetRandomFileName());
            Session.Boot(Session.FindProjectRoot(), run, online);
            // PlayCG is set after Boot but before any frames are run, so the cut-scene setting is
            // already in place when the two seconds below are played.
            UnityEngine.Object.FindObjectOfType<Client>().PlayCG = playCG;
            // Advances the game by two seconds of game time, the same unit the buff timings in the
            // combat tests rely on.
            Session.Execute("run 2");
            // Any exception raised while booting fails the caller here, before it reads
            // half-initialized state.
            Assert.Empty(Engine.Exceptions);
            return run;
        }

        [Fact]
        public void BootReadsEveryTableAndShowsTheMainMenu()
        {
            BootToMainMenu();
            Assert.True(Client.Inited);
            Assert.Equal(MenuType.Main, MainUIController.Instance.CurrentMenuType);
            // Read from the misc table as a float; the value 3 comes from the shipped data, not
            // from code.
            Assert.Equal(3f, Client.System.GetMiscValue<float>("General.MultiKillInterval"));
            Assert.Equal(ItemType.Coin, Client.Item[1001].Type);
            Assert.NotNull(Client.Skill[4002]);
            Assert.NotNull(Client.Weapon[3005]);
            Assert.NotNull(Client.Hero[8002]);
            Assert.Contains(Client.Level[7001], Client.Map[1001].Levels);
            Assert.NotNull(Client.Survival[9021].MapData);
            Assert.NotNull(Client.Elite[(int)EliteType.Boss]);
            Assert.NotNull(Client.PlayerLevel[2]);
            Assert.NotEmpty(Client.IAP.GetAllIAPData());
            Assert.NotEmpty(Client.Cash.GetAllCashDatas());
            Assert.NotEmpty(Client.Hint.GetAlllHintDatas());
            Assert.NotEmpty(Client.Diffuse.GetAllDiffuseDatas());
            Assert.NotNull(Client.Dribble.GetDribbleDataByCount(10));
            // A fresh folder has no save, so these are a new player's values: 500 coins and hero
            // 8002.
            Assert.Equal(500, (int)Client.Player.Coin);
            Assert.Equal(8002, Client.Player.MainHeroInfo.Data.ID);
        }

        [Fact]
        public void WhatWasEarnedAndSpentIsBackAtTheNextStart()
        {
            string run = BootToMainMenu();
            // 500 + 50 - 20 = 530 is the balance that must come back after the reboot.
            Client.Player.GetCoin(50);
            Client.Player.UseCoin(20);
            Client.Player.SavePoint.Passed = true;
            // Writes the save, so the next boot into the same folder reads the coins and the
            // save-point flag from it.
            Client.Save(false);

            BootToMainMenu(run);
            Assert.Equal(530, (int)Client.Player.Coin);
            Assert.True(Client.Player.SavePoint.Passed);

            // After ResetData the next boot starts over with 500 coins and an unpassed save point.
            Client.ResetData();
            BootToMainMenu(run);
            Assert.Equal(500, (int)Client.Player.Coin);
            Assert.False(Client.Player.SavePoint.Passed);
        }

        [Fact]
        public void AnUnreadableSaveIsReplacedByTheFirstSaveAndThePrefsBalances()
        {
            string run = BootToMainMenu();
            // No Client.Save follows, yet 550 comes back after the Cache file is emptied. The coin
            // balance must therefore be stored outside that file.
            Client.Player.GetCoin(50);
            // Empties the file to zero bytes so the next boot must cope with a save it cannot
            // read.
            File.WriteAllText(Path.Combine(run, "Persistent", "Cache"), "");

            BootToMainMenu(run);
            // The boot still reaches the main menu instead of failing on the empty file.
            Assert.Equal(MenuType.Main, MainUIController.Instance.CurrentMenuType);
            Assert.Equal(550, (int)Client.Player.Coin);
        }

        [Fact]
        public void TheTablesDecimalsAreReadTheSameWhereTheDeviceWritesACommaForThePoint()
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            // German formatting writes a comma for the decimal point and uses the point to group
            // thousands. A table value such as "0.05" parsed with this culture would read as 5.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                BootToMainMenu();
            }
            finally
            {
                // The culture is restored in finally so a failed boot cannot leave later tests
                // running under German formatting. The assertions run afterwards because the
                // values were already parsed during the boot.
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal(0.05f, Client.Weapon[3005].FireRate_b);
            Assert.Equal(0.1f, Client.Hero[8002].CritRate_b);
            Assert.Equal(0.3f, Client.Skill[4001].Args_a.GetArgs(Game.SkillArgsType.Interval));
        }

        static DbAccess Database(string sql)
        {
            // A random .db file under the temp path is used for each call.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
            // Pooling=False closes the file for real when the connection is disposed, before
            // DbAccess opens the same file.
            using (SqliteConnection db = new SqliteConnection("Data Source=" + file + ";Pooling=False"))
            {
                db.Open();
                SqliteCommand command = db.CreateCommand();
                command.CommandText = sql;
                // The whole string, with its several semicolon-separated statements, is run by
                // this one command.
                command.ExecuteNonQuery();
            }
            DbAccess access = new DbAccess();
            access.OpenFromFile(file);
            // The returned DbAccess is still open; each caller closes it with CloseDB.
            return access;
        }

        [Fact]
        public void TableRowsThatShareAPrefabAreAllLoaded()
        {
            // Booted first so the game is running when the loaders' components are added.
            BootToMainMenu();
            // Both hero rows use the prefab 'Zombie' and both skill rows use 'Grenade'. The
            // columns are the ones the two loaders read.
            DbAccess db = Database(
                "CREATE TABLE HeroData (ID INT, Name TEXT, DisplayScale TEXT, Prefab TEXT, Type INT, BodyType INT, DeadWord TEXT," +
                " Abstract TEXT, UnlockType INT, UnlockValue INT, UnlockDesc TEXT, Exp TEXT, Skills TEXT, Weapon TEXT," +
                " Life TEXT, AttackPower TEXT, AttackSpeed TEXT, CritRate TEXT, RunSpeed REAL, WalkSpeed REAL, AttackRange REAL);" +
                "INSERT INTO HeroData VALUES (8101, 'a', '1', 'Zombie', 1, 0, '', '', 0, 0, '', '10|2', NULL, NULL, '120|20', '10|2', '1|0', '0|0', 3.5, 1.5, 1.5);" +
                "INSERT INTO HeroData VALUES (8106, 'b', '1', 'Zombie', 1, 0, '', '', 0, 0, '', '20|2', NULL, NULL, '240|20', '20|2', '1|0', '0|0', 3.5, 1.5, 1.5);" +
                "CREATE TABLE SkillData (ID INT, Name TEXT, Prefab TEXT, UnlockLevel INT, WeaponProfile TEXT, Introduce TEXT," +
                " CDTime INT, AnimationIndex INT, Type INT, UpgradePrice TEXT, MaxCount INT, MoveAble BOOL, Display TEXT," +
                " UnLockEffect TEXT, IsPassive BOOL, Arg1 TEXT, Arg2 TEXT, Arg3 TEXT, Arg4 TEXT, Arg5 TEXT);" +
                "INSERT INTO SkillData VALUES (4002, 'a', 'Grenade', 1, '', '', 3, 0, 0, '50|10', 10, 1, 'Grenade', NULL, 0, '300|30', '', '', '', '');" +
                "INSERT INTO SkillData VALUES (4012, 'b', 'Grenade', 1, '', '', 3, 0, 0, '50|10', 10, 1, 'Grenade', NULL, 0, '600|30', '', '', '', '');");
            ModHero heroes = new UnityEngine.GameObject("ModHero").AddComponent<ModHero>();
            ModSkill skills = new UnityEngine.GameObject("ModSkill").AddComponent<ModSkill>();
            heroes.InitData(db);
            skills.InitData(db);
            db.CloseDB();
            // The second row of each pair is present, so sharing a prefab did not make a loader
            // skip it.
            Assert.NotNull(heroes[8106]);
            Assert.NotNull(skills[4012]);
        }

        [Fact]
        public void TheReaderGivesValuesByTheDeclaredColumnType()
        {
            // One row covers each declared type: INT, REAL, BOOL and TEXT, plus a TEXT column
            // holding NULL.
            DbAccess db = Database("CREATE TABLE T (A INT, B REAL, C BOOL, D TEXT, E TEXT); INSERT INTO T VALUES (7, 1.5, 1, 'x', NULL);");
            Mono.Data.Sqlite.SqliteDataReader reader = db.ReadFullTable("T");
            Assert.True(reader.Read());
            // INT comes back as int, REAL as float and BOOL as bool, so these direct casts
            // succeed.
            Assert.Equal(7, (int)reader.GetValue("A"));
            Assert.Equal(1.5f, (float)reader.GetValue("B"));
            Assert.True((bool)reader.GetValue("C"));
            Assert.Equal("x", (string)reader.GetValue("D"));
            // A NULL TEXT column is read through GetNullableString, which returns null.
            Assert.Null(reader.GetNullableString("E"));
            db.CloseDB();
        }
    }
}
