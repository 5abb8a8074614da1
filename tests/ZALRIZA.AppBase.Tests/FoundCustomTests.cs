/*
 * Exercises DbFoundCustom against a throwaway .db file in the temp directory. Seed writes one
 * tree, two foundations and two details, and SaveAll persists them. Reload then clears the shared
 * DbCache and reopens the file, so the assertions see only what was read back. Relations are
 * checked from both sides, along with cascading delete and the next generated custom code. Dispose
 * clears the cache and removes the file so rows do not leak into other tests of the project
 * collection.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Common.DB.FoundCustom;
using ZALRIZA.AppBase.DbCore;

namespace ZALRIZA.AppBase.Tests
{
    /// <summary>
    /// The custom foundation database: directory, foundations and their details, read back with their related rows.
    /// </summary>
    [Collection("project")]
    public class FoundCustomTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per fact, so each test gets its own file name.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), "foundcustom-" + Guid.NewGuid().ToString("N") + ".db");

        public void Dispose()
        {
            DbCache.Instance.ObjCache.Clear();
            // A file still in use is left behind instead of failing the test.
            try { File.Delete(path); } catch (IOException) { }
        }

        private static void Reload(string file)
        {
            // Clearing first matters: otherwise the objects Seed created would still be cached and
            // the assertions would pass without reading the file.
            DbCache.Instance.ObjCache.Clear();
            DbFoundCustom.Factor(file);
        }

        private DbFoundCustom Seed()
        {
            DbCache.Instance.ObjCache.Clear();
            var db = DbFoundCustom.Factor(path);
            db.Create(new FCFoundationTree { ID = "T1" });
            db.Create(new FCFoundation { ID = "F1", Code = "UDE1000", FoundationTreeID = "T1" });
            db.Create(new FCFoundation { ID = "F2", Code = "UDE1001", FoundationTreeID = "T1" });
            db.Create(new FCFoundationDetail { ID = "D1", FCFoundationID = "F1" });
            db.Create(new FCFoundationDetail { ID = "D2", FCFoundationID = "F1" });
            db.SaveAll();
            return db;
        }

        [Fact]
        public void SavedFoundationsComeBackWithTheirDetails()
        {
            Seed();
            Reload(path);

            var cache = DbCache.Instance;
            // Ordered before comparing, because the order rows come back from the file is not what
            // is tested.
            Assert.Equal(new[] { "D1", "D2" }, cache.Item<FCFoundation>("F1").FCFoundationItems.Select(m => m.ID).OrderBy(m => m));
            Assert.Empty(cache.Item<FCFoundation>("F2").FCFoundationItems);
            Assert.Equal(new[] { "F1", "F2" }, cache.Item<FCFoundationTree>("T1").FCFoundations.Select(m => m.ID).OrderBy(m => m));
            // the next custom code follows the highest one in use
            Assert.Equal("UDE1002", DbFoundCustom.Instance.NewID(typeof(FCFoundation)));
        }

        [Fact]
        public void DeletingAFoundationDeletesItsDetails()
        {
            var db = Seed();
            db.Delete(DbCache.Instance.Item<FCFoundation>("F1"));
            // F1 disappears from the tree's list right after Delete, before SaveAll, so the cached
            // relation is updated at once.
            Assert.Equal(new[] { "F2" }, DbCache.Instance.Item<FCFoundationTree>("T1").FCFoundations.Select(m => m.ID));
            db.SaveAll();
            Reload(path);

            // No details at all after reloading, so both D1 and D2 went with F1.
            Assert.Empty(DbCache.Instance.Items<FCFoundationDetail>());
            Assert.Equal(new[] { "F2" }, DbCache.Instance.Items<FCFoundation>().Select(m => m.ID));
        }
    }
}
