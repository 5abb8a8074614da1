using System;
using System.Runtime.InteropServices;
using MvModelUnit;

namespace MvDocumentationGuideUnit
{
    /// <summary>An option of the documentation guide (kept in its "documentation-options" as the name without "do").</summary>
    [Borland.Delphi.TUnitName("MvDocumentationGuideUnit")]
    public enum TDocumentationOption
    {
        doUseSpecialRisk,
        doTestOfInternalControls,
        doUseAptaDocumentation
    }

    /// <summary>A set of documentation options, one flag each in TDocumentationOption's order.</summary>
    [Flags]
    [Borland.Delphi.TUnitName("MvDocumentationGuideUnit")]
    public enum TDocumentationOptionSet : byte
    {
        doUseSpecialRisk = 1 << TDocumentationOption.doUseSpecialRisk,
        doTestOfInternalControls = 1 << TDocumentationOption.doTestOfInternalControls,
        doUseAptaDocumentation = 1 << TDocumentationOption.doUseAptaDocumentation
    }

    public partial class TMvDocumentationGuideModel
    {
        /// <summary>Where the guide lies under a year, and the id of its options (a comma list of their names).</summary>
        public const string cGuideAddress = "fundamentaldata/documentation-guide";
        public const string cOptions = "documentation-options";

        /// <summary>The class reference of TMvDocumentationGuideModel (its class methods take it as Self).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class hy : TMd.Meta
        {
            public static readonly hy brm = new hy();

            public hy() : base(typeof(TMvDocumentationGuideModel).TypeHandle)
            {
            }
        }

        /// <summary>The documentation guide of the year at aYear ("/root/years[1]/"); nil when the file has none.</summary>
        public static TMvDocumentationGuideModel GetDocumentationGuideModel(hy Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear)
        {
            return AppStorageUnit.ModelManager.GetModelWithAddress(aYear + cGuideAddress) as TMvDocumentationGuideModel;
        }

        /// <summary>Whether the current year's documentation guide has the option on.</summary>
        public static bool IsDocumentationOptionsOn(hy Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TDocumentationOption Option)
        {
            TMvDocumentationGuideModel Guide = GetDocumentationGuideModel(Self, AppStorageUnit, CompDataUnit.TCompData.MakeYearsStr(1) + "/");
            return Guide != null && (Guide.DocumentationOptions & (TDocumentationOptionSet)(1 << (int)Option)) != 0;
        }

        /// <summary>The options that are on (read from and written to the guide's "documentation-options").</summary>
        public TDocumentationOptionSet DocumentationOptions
        {
            get
            {
                TDocumentationOptionSet Result = 0;
                TStrMd Options = FindModel(cOptions, false) as TStrMd;
                if (Options != null)
                    foreach (string Name in Options.Value.Split(','))
                        foreach (TDocumentationOption Option in Enum.GetValues(typeof(TDocumentationOption)))
                            if (Name.Trim() == Option.ToString().Substring(2))
                                Result |= (TDocumentationOptionSet)(1 << (int)Option);
                return Result;
            }
            set
            {
                System.Collections.Generic.List<string> Names = new System.Collections.Generic.List<string>();
                foreach (TDocumentationOption Option in Enum.GetValues(typeof(TDocumentationOption)))
                    if ((value & (TDocumentationOptionSet)(1 << (int)Option)) != 0)
                        Names.Add(Option.ToString().Substring(2));
                TStrMd Options = FindModel(cOptions, false) as TStrMd;
                if (Options == null)
                    Options = (TStrMd)AddModel(new TStrMd(cOptions, ""), true);
                Options.Value = string.Join(",", Names.ToArray());
            }
        }
    }
}
