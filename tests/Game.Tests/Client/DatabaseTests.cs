/*
 * Each test turns a folder into a bundle with Bundle, drives the databases' InitializeDatabase
 * coroutines to completion with Run, and then queries them. One test reads the repository's
 * database folder and spot-checks a value from each table. The other bundles a single malformed
 * races.txt and expects the parse to fail.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using Xunit;

namespace Game.Tests.Client
{
    // Таблицы data/database/database.assetbundle читаются так же, как их читает сцена запуска:
    // бандл (zip папки) открывается AssetBundle.LoadFromFile, затем InitializeDatabase каждой базы.
    public class DatabaseTests
    {
        /// <summary>
        /// Walks up from the test binaries' folder until a parent holds a data directory. If no
        /// ancestor has one, dir becomes null past the root and the loop throws
        /// NullReferenceException.
        /// </summary>
        private static string DataFolder(string bundle)
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "data")))
            {
                dir = dir.Parent;
            }
            return Path.Combine(dir.FullName, "data", bundle);
        }

        private static AssetBundle Bundle(string folder)
        {
            // A fresh Guid names each zip in the temp folder, so the two tests and repeated runs
            // don't write to the same file.
            string zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".assetbundle");
            ZipFile.CreateFromDirectory(folder, zip);
            return AssetBundle.LoadFromFile(zip);
        }

        /// <summary>
        /// Calls MoveNext until the coroutine ends and ignores whatever it yields, so any per-frame
        /// waits inside InitializeDatabase finish at once on this thread.
        /// </summary>
        private static void Run(IEnumerator coroutine)
        {
            while (coroutine.MoveNext())
            {
            }
        }

        [Fact]
        public void EachDatabaseParsesItsTable()
        {
            AssetBundle bundle = Bundle(DataFolder("database/database.assetbundle"));
            var atlases = new AtlasesDatabase();
            var chestThings = new ChessThingDatabase();
            var classSkills = new ClassSkillsDatabase();
            var iconNames = new IconNamesDatabase();
            var locations = new LocationsDatabase();
            var loot = new LootDatabase();
            var races = new RaceDatabase();
            Run(atlases.InitializeDatabase(bundle));
            Run(chestThings.InitializeDatabase(bundle));
            Run(classSkills.InitializeDatabase(bundle));
            Run(iconNames.InitializeDatabase(bundle));
            Run(locations.InitializeDatabase(bundle));
            Run(loot.InitializeDatabase(bundle));
            Run(races.InitializeDatabase(bundle));

            CustomSpriteInfo sword = atlases.GetData(new AtlasDatabaseKey(EAtlasType.THINGS, "sword_short"));
            Assert.Equal("things", sword.AtlasName);
            Assert.Equal(64, sword.Width);
            Assert.Equal("sword_short", chestThings.GetData(101));
            Assert.Equal(11, classSkills.GetData(12).ParentId);
            Assert.Equal("ench_strength", iconNames.GetData("ench1"));
            Assert.Null(locations.GetData(2).BackgroundSound);
            Assert.Equal(1f, locations.GetData(2).BgSoundVolume);
            Assert.Equal(new[] { 106, 105 }, loot.GetData(101).ConvertAll(l => l.ThingId));
            Assert.Equal(ELootProbability.Often, loot.GetData(101)[0].Probability);
            Assert.Null(loot.GetData(101)[0].Ability);
            Assert.Equal("wolf", races.GetData(101).Model);
            Assert.Equal("race8", races.GetData(8).AvatarAtlasSpriteName);
            // An id with no row gives null rather than throwing.
            Assert.Null(races.GetData(7));
        }

        [Fact]
        public void MalformedRowThrowsAsTheParserDoes()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            // The first row is well formed, so the failure must come from the second row, whose
            // leading field "nine" is not a number.
            File.WriteAllText(Path.Combine(folder, "races.txt"), "8;0;0;orc;;;;;race8\r\nnine;0;0;troll;;;;;race9\r\n");

            // The lambda wraps both the InitializeDatabase call and Run, so the exception is
            // caught whether it is raised at the call or on the first MoveNext.
            Assert.Throws<FormatException>(() => Run(new RaceDatabase().InitializeDatabase(Bundle(folder))));
        }
    }
}
