/*
 * Tells whether a storage unit is flagged as beta and maps a file version to the text shown for
 * it. The flag comes from a metadata model in the storage unit, and the text comes from the unit's
 * constant mapping table, with a generic beta label as the fallback.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

using StorageTypes;
using AuditStorageUnit;
using BaseAppStorageUnit;

namespace BetaVersionHandlerUnit
{
    [TUnitName("BetaVersionHandlerUnit")]
    public partial class TBetaVersionHandler
    {
        static TBetaVersionHandler()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BetaVersionHandlerUnit.Units.BetaVersionHandlerUnit).TypeHandle);
        }

        public static void SetBetaVersion(TBaseAppStorageUnit AppStorageUnit)
        {
        }

        /// <summary>
        /// Casts the storage unit to TAuditStorageUnit and finds the "BETA" string model. The
        /// result is true only when that model exists and its Value is exactly "T", so a missing
        /// model or any other value, such as "t", gives false.
        /// </summary>
        public static bool IsBetaVersion(TBaseAppStorageUnit AppStorageUnit)
        {
            bool Result = false;
            MvModelUnit.TStrMd lMd;
            AuditStorageUnit.TAuditStorageUnit lAuditStorageUnit;
            lAuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
            lMd = (MvModelUnit.TStrMd)lAuditStorageUnit.GetMetadataModel().FindModel("BETA", false);
            if ((lMd != null))
                if ((lMd.Value == "T"))
                    Result = true;
            return Result;
        }

        static public string GetAppVersionMapping(string FileVersion)
        {
            int i;
            // Starts from the fallback, so version "7" with no matching entry returns "Revision 7
            // BETA". When an entry's Internal equals FileVersion, its Visual text is returned and
            // the loop ends.
            string Result = "Revision " + FileVersion + " BETA";
            TBetaVersionMapping[] lVersionMapping = new TBetaVersionMapping[1];
            Array.Copy(BetaVersionHandlerUnit.Units.BetaVersionHandlerUnit.cBetaVersionMappingList, lVersionMapping, BetaVersionHandlerUnit.Units.BetaVersionHandlerUnit.cBetaVersionMappingList.Length);
            for (i = 0; i < lVersionMapping.Length; i++)
                if ((BetaVersionHandlerUnit.Units.BetaVersionHandlerUnit.cBetaVersionMappingList[i].Internal == FileVersion))
                {
                    Result = BetaVersionHandlerUnit.Units.BetaVersionHandlerUnit.cBetaVersionMappingList[i].Visual;
                    break;
                }
            return Result;
        }
    }
}
