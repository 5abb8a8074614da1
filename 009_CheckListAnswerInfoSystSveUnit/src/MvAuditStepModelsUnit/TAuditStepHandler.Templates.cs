using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using MvModelUnit;

namespace MvAuditStepModelsUnit
{
    public partial class TAuditStepHandler
    {
        /// <summary>The class reference of TAuditStepHandler (its class methods take it as Self).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class ho : __na21253d601aa31a4612b438b
        {
            public static readonly ho brc = new ho();

            public ho()
            {
                FInstanceTypeHandle = typeof(TAuditStepHandler).TypeHandle;
            }
        }

        /// <summary>The post types (their assertions) of year Year's audit step template; nil when it has none.</summary>
        public static TMd FindPostTypeList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year)
        {
            return AppStorageUnit.ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(Year) + "/" + cPostTypeList);
        }

        /// <summary>The "when" entries of year Year's audit step template; nil when it has none.</summary>
        public static TMd FindWhenList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year)
        {
            return AppStorageUnit.ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(Year) + "/" + cWhenList);
        }

        /// <summary>
        /// The version of the current year's audit step template ("metadata/file-version" in it, as in the template file
        /// it was made from); nil when it has none.
        /// </summary>
        public static TStrMd FindAuditStepTemplateFileVersionMd(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            TMd Template = FindAuditStepTemplate(AppStorageUnit);
            return Template == null ? null : Template.GetModelWithAddress("metadata/file-version") as TStrMd;
        }

        /// <summary>
        /// Splits a dotted version ("1.0.1") into the parts of Version, as many as it holds; a version of another number
        /// of parts, or with a part that is no number, raises EConvertError.
        /// </summary>
        [TMethod(4u)]
        public static void SplitString(ho Self, ref int[] Version, string Value)
        {
            string[] Parts = (Value ?? "").Split('.');
            if (Parts.Length != Version.Length)
                throw new Borland.Vcl.EConvertError("'" + Value + "' is not a version of " + Version.Length + " parts");
            for (int I = 0; I < Parts.Length; I++)
                Version[I] = SysUtils.StrToInt(Parts[I]);
        }

        /// <summary>A version's parts as one number that orders as the versions do (each part below 1000).</summary>
        public static int EncodeVersion(int[] Version)
        {
            int Result = 0;
            foreach (int Part in Version)
                Result = Result * 1000 + Part;
            return Result;
        }
    }
}
