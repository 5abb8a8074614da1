using System;
using System.IO;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using TemplateMetadataCacheUnit;
using TemplateMetadataUnit;

namespace TemplateManagerUnit
{
    /// <summary>Finds the templates of a folder.</summary>
    [TUnitName("TemplateManagerUnit")]
    public class TTemplateManager
    {
        /// <summary>
        /// Adds to aList (which then owns them) the metadata of each template in aPath matching
        /// aFileMask, in file-name order, that is of aTemplateType and for aLawOf (either empty:
        /// any) and was made by program version aOldestAppVersion or later (empty: any version).
        /// Files that are no readable template are passed over.
        /// </summary>
        public static void GetTemplateList(string aPath, string aFileMask, string aTemplateType, string aLawOf,
            TTemplateKind aTemplateKind, TObjectList aList, string aOldestAppVersion = "")
        {
            if (string.IsNullOrEmpty(aPath) || !Directory.Exists(aPath))
                return;
            string[] Files = Directory.GetFiles(aPath, string.IsNullOrEmpty(aFileMask) ? "*" : aFileMask);
            Array.Sort(Files, StringComparer.OrdinalIgnoreCase);
            foreach (string FileName in Files)
            {
                TTemplateMetadata Metadata;
                if (!TTemplateMetadataCache.GetMetaDataFromFile(FileName, aTemplateKind, out Metadata))
                    continue;
                if ((string.IsNullOrEmpty(aTemplateType) || SysUtils.AnsiSameText(Metadata.TemplateType, aTemplateType))
                    && (string.IsNullOrEmpty(aLawOf) || SysUtils.AnsiSameText(Metadata.LawOf, aLawOf))
                    && (string.IsNullOrEmpty(aOldestAppVersion) || CompareVersions(Metadata.AppVersion, aOldestAppVersion) >= 0))
                    aList.Add(Metadata);
                else
                    Metadata.Free();
            }
        }

        /// <summary>Compares dotted version numbers part by part; a missing or unreadable part counts as 0.</summary>
        internal static int CompareVersions(string A, string B)
        {
            string[] PA = (A ?? "").Split('.');
            string[] PB = (B ?? "").Split('.');
            for (int I = 0; I < System.Math.Max(PA.Length, PB.Length); I++)
            {
                int VA = 0, VB = 0;
                if (I < PA.Length) int.TryParse(PA[I], out VA);
                if (I < PB.Length) int.TryParse(PB[I], out VB);
                if (VA != VB)
                    return VA < VB ? -1 : 1;
            }
            return 0;
        }
    }
}
