/*
 * Ties the static setup and teardown of TTemplateMetadataCache to this class. The static
 * constructor runs Initialization, which calls InitClassVars. Finalization, which calls
 * FreeClassVars, runs only when something calls it.
 */
using Borland.Vcl.Units;
using Borland.Vcl;
using SortedObjectListUnit;
using TemplateMetadataUnit;
using CyveviaDirectoryWatchUnit;

namespace TemplateMetadataCacheUnit.Units //Unit TemplateMetadataCacheUnit
{
    public sealed class TemplateMetadataCacheUnit
    {
        public static void Finalization()
        {
            TTemplateMetadataCache.FreeClassVars();
        }

        public static void Initialization()
        {
            TTemplateMetadataCache.InitClassVars();
        }

        /// <summary>
        /// Runs before the first use of any static member of this class.
        /// </summary>
        static TemplateMetadataCacheUnit()
        {
            Initialization();
        }

        private static class UnitTypes
        {
            private static TDirectoryWatchItem TDirectoryWatchItem;
            private static TDirectoryWatchList TDirectoryWatchList;
            private static TCacheItem TCacheItem;
            private static TCacheList TCacheList;
            private static TTemplateMetadataCache TTemplateMetadataCache;
        }
    }
}
