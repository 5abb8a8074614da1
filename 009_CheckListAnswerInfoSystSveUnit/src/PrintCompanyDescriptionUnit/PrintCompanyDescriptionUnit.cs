/*
 * Prints the body of five company-description forms into an audit printout: summary, business,
 * owner and management, plain, and bookkeeping principles. Each concrete printout class derives
 * from the abstract TPrintCompanyDescriptionBase and carries a nested meta class. The meta's
 * static constructor creates its single instance, its instance constructor makes the base meta's
 * bsv its FClassParent, and its __n44d8890f883820620ec58307 builds the matching printout.
 * PrintBodyContent loads heading lines from a text file and reads memo values from the storage
 * unit's model manager at BasicAddress plus a fixed suffix. It prints each memo under the heading
 * at a fixed index, then the risk list, then the attachment list.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using AuditPrint;
using AuditStorageUnit;
using BaseAppStorageUnit;
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using Sys = Borland.Delphi.Units.System;
using Units = AuditPrint.Units;

namespace PrintCompanyDescriptionUnit
{
    [TUnitName("PrintCompanyDescriptionUnit")]
    public partial class TPrintSummaryCompanyDescription : TPrintCompanyDescriptionBase
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class SummaryCompanyDescriptionMeta : TPrintCompanyDescriptionBase.CompanyDescriptionBaseMeta
        {
            /// <summary>
            /// Records the printout type this meta describes and makes the shared base meta bsv its
            /// parent; the four sibling metas below follow the same pattern with their own printout
            /// types.
            /// </summary>
            public SummaryCompanyDescriptionMeta()
            {
                FInstanceTypeHandle = typeof(TPrintSummaryCompanyDescription).TypeHandle;
                FClassParent = TPrintCompanyDescriptionBase.CompanyDescriptionBaseMeta.bsv;
            }

            /// <summary>
            /// Creates the one SummaryCompanyDescriptionMeta kept in bsu, then has
            /// RunClassConstructor run the static constructor of TPrintSummaryCompanyDescription,
            /// so that type is initialised as soon as its meta is.
            /// </summary>
            static SummaryCompanyDescriptionMeta() { bsu = new SummaryCompanyDescriptionMeta(); RuntimeHelpers.RunClassConstructor(typeof(TPrintSummaryCompanyDescription).TypeHandle); }
            /// <summary>
            /// Prints a checklist, an optional description memo and the risk list, all gated on the
            /// headings file loading, and then the attachment list. Heading 0 labels the checklist
            /// and heading 1 labels the memo.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                TStringList ResourceStrings = new TStringList();
                try
                {
                    // When the headings file cannot be loaded, the whole block is skipped and only
                    // the attachment list is printed after the finally block.
                    if (Units.AuditPrint.FillStringListFromFile(ResourceStrings, "CompanyDescriptionSummary.txt"))
                    {
                        // The checklist is printed whenever a first heading exists; unlike the
                        // memo below, it does not depend on any stored text.
                        if (ResourceStrings.Count > 0)
                        {
                            Report.PrintCheckList(ResourceStrings.get_Strings(0), MvFormItemMd);
                        }

                        // The model at this address must be a TStrMd or the cast throws; for
                        // BasicAddress "a" the lookup address is "a/descriptiontext-memo".
                        string Text = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo")).Value;
                        // The Count test comes first, so with only one heading line get_Strings(1)
                        // is never reached; the memo prints only when
                        // Sys.__n5c13c701d68c16d38d30a747 of the text and "" is non-zero.
                        if ((ResourceStrings.Count > 1) && (Sys.__n5c13c701d68c16d38d30a747(Text, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(1), Text);
                        }

                        // The risk list comes after the memos and receives this meta instance; it
                        // also runs only when the headings file loaded.
                        TPrintCompanyDescriptionBase.PrintRiskList(this, BasicAddress, MvFormItemMd, Report);
                    }
                }
                finally
                {
                    // Frees the heading list even when a lookup, cast or print call throws; the
                    // exception then still propagates and the attachment list below is not
                    // printed.
                    ResourceStrings.Free();
                }

                // Sits outside the try, so after a normal exit it runs whether or not the headings
                // file loaded.
                Report.PrintAttachmentList(MvFormItemMd);
            }
            /// <summary>
            /// Builds a new TPrintSummaryCompanyDescription from the four arguments unchanged.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintSummaryCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }

    }

    [TUnitName("PrintCompanyDescriptionUnit")]
    public abstract partial class TPrintCompanyDescriptionBase : TAuditMvPrintout
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class CompanyDescriptionBaseMeta : TAuditMvPrintout.gm
        {
            /// <summary>
            /// Base meta for the five company-description printouts: its parent is
            /// TAuditMvPrintout.gm.biu, and its own instance, kept in bsv by the static constructor
            /// below, is the parent of each derived meta.
            /// </summary>
            public CompanyDescriptionBaseMeta()
            {
                FInstanceTypeHandle = typeof(TPrintCompanyDescriptionBase).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }

            static CompanyDescriptionBaseMeta() { bsv = new CompanyDescriptionBaseMeta(); RuntimeHelpers.RunClassConstructor(typeof(TPrintCompanyDescriptionBase).TypeHandle); }
            /// <summary>
            /// Returns null: TPrintCompanyDescriptionBase is abstract, so each derived meta
            /// overrides this to create its own printout.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return null;
            }
        }
    }

    [TUnitName("PrintCompanyDescriptionUnit")]
    public partial class TPrintBusinessDescription : TPrintCompanyDescriptionBase
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class BusinessDescriptionMeta : TPrintCompanyDescriptionBase.CompanyDescriptionBaseMeta
        {
            public BusinessDescriptionMeta()
            {
                FInstanceTypeHandle = typeof(TPrintBusinessDescription).TypeHandle;
                FClassParent = TPrintCompanyDescriptionBase.CompanyDescriptionBaseMeta.bsv;
            }

            /// <summary>
            /// Keeps the single BusinessDescriptionMeta in bsw; bsx, bsy and bsz play the same role
            /// for the metas below.
            /// </summary>
            static BusinessDescriptionMeta() { bsw = new BusinessDescriptionMeta(); RuntimeHelpers.RunClassConstructor(typeof(TPrintBusinessDescription).TypeHandle); }
            /// <summary>
            /// Prints up to three memos (description, business goal and management goal) under
            /// headings 0, 1 and 2 of BusinessDescription.txt, then the risk list. Each memo is
            /// skipped when its heading line is absent or its stored text fails the non-zero test.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                TStringList ResourceStrings = new TStringList();
                // Cast once and reused for the three lookups, so the report's AppStorageUnit must
                // be a TAuditStorageUnit.
                TAuditStorageUnit A_StgUnit = (TAuditStorageUnit)Report.AppStorageUnit;
                try
                {
                    if (Units.AuditPrint.FillStringListFromFile(ResourceStrings, "BusinessDescription.txt"))
                    {
                        // Each model is read before its Count check, so every one of the three
                        // addresses must resolve to a TStrMd even when the file has fewer heading
                        // lines; Text is overwritten by each lookup.
                        string Text = ((TStrMd)(A_StgUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo"))).Value;
                        if ((ResourceStrings.Count > 0) && (Sys.__n5c13c701d68c16d38d30a747(Text, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(0), Text);
                        }

                        Text = ((TStrMd)(A_StgUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "businessgoal-memo"))).Value;
                        if ((ResourceStrings.Count > 1) && (Sys.__n5c13c701d68c16d38d30a747(Text, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(1), Text);
                        }

                        // With a two-line headings file Count is 2, so the description and
                        // business-goal memos can print but this management-goal memo is skipped.
                        Text = ((TStrMd)(A_StgUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "managementgoal-memo"))).Value;
                        if ((ResourceStrings.Count > 2) && (Sys.__n5c13c701d68c16d38d30a747(Text, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(2), Text);
                        }

                        TPrintCompanyDescriptionBase.PrintRiskList(this, BasicAddress, MvFormItemMd, Report);
                    }
                }
                finally
                {
                    ResourceStrings.Free();
                }

                Report.PrintAttachmentList(MvFormItemMd);
            }
            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintBusinessDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }

    }
    [TUnitName("PrintCompanyDescriptionUnit")]
    public partial class TPrintOwnerManagementDescription : TPrintCompanyDescriptionBase
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class OwnerManagementDescriptionMeta : TPrintCompanyDescriptionBase.CompanyDescriptionBaseMeta
        {
            public OwnerManagementDescriptionMeta()
            {
                FInstanceTypeHandle = typeof(TPrintOwnerManagementDescription).TypeHandle;
                FClassParent = TPrintCompanyDescriptionBase.CompanyDescriptionBaseMeta.bsv;
            }

            static OwnerManagementDescriptionMeta() { bsx = new OwnerManagementDescriptionMeta(); RuntimeHelpers.RunClassConstructor(typeof(TPrintOwnerManagementDescription).TypeHandle); }
            /// <summary>
            /// Prints the special-interest and general-condition memos under headings 0 and 1 of
            /// OwnerManagement.txt, then the risk list and attachments; the storage unit is cast
            /// again for each lookup.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                TStringList ResourceStrings = new TStringList();
                try
                {
                    if (Units.AuditPrint.FillStringListFromFile(ResourceStrings, "OwnerManagement.txt"))
                    {
                        string Text = ((TStrMd)(((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "specialinterest-memo"))).Value;
                        if ((ResourceStrings.Count > 0) && (Sys.__n5c13c701d68c16d38d30a747(Text, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(0), Text);
                        }

                        Text = ((TStrMd)(((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "generalcondition-memo"))).Value;
                        if ((ResourceStrings.Count > 1) && (Sys.__n5c13c701d68c16d38d30a747(Text, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(1), Text);
                        }

                        TPrintCompanyDescriptionBase.PrintRiskList(this, BasicAddress, MvFormItemMd, Report);
                    }
                }
                finally
                {
                    ResourceStrings.Free();
                }

                Report.PrintAttachmentList(MvFormItemMd);
            }
            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Builds a new TPrintOwnerManagementDescription from the same four arguments.
                return new TPrintOwnerManagementDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }

    }

    [TUnitName("PrintCompanyDescriptionUnit")]
    public partial class TPrintPlainCompanyDescription : TPrintCompanyDescriptionBase
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class PlainCompanyDescriptionMeta : TPrintCompanyDescriptionBase.CompanyDescriptionBaseMeta
        {
            public PlainCompanyDescriptionMeta()
            {
                FInstanceTypeHandle = typeof(TPrintPlainCompanyDescription).TypeHandle;
                FClassParent = TPrintCompanyDescriptionBase.CompanyDescriptionBaseMeta.bsv;
            }

            static PlainCompanyDescriptionMeta() { bsy = new PlainCompanyDescriptionMeta(); RuntimeHelpers.RunClassConstructor(typeof(TPrintPlainCompanyDescription).TypeHandle); }
            /// <summary>
            /// Prints just the description memo under heading 0 of CompanyDescriptionPlain.txt,
            /// then the risk list and attachments.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                TStringList ResourceStrings = new TStringList();
                try
                {
                    if (Units.AuditPrint.FillStringListFromFile(ResourceStrings, "CompanyDescriptionPlain.txt"))
                    {
                        string Text = ((TStrMd)(((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo"))).Value;
                        if ((ResourceStrings.Count > 0) && (Sys.__n5c13c701d68c16d38d30a747(Text, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(0), Text);
                        }

                        TPrintCompanyDescriptionBase.PrintRiskList(this, BasicAddress, MvFormItemMd, Report);
                    }
                }
                finally
                {
                    ResourceStrings.Free();
                }

                Report.PrintAttachmentList(MvFormItemMd);
            }
            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintPlainCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }

    }
    [TUnitName("PrintCompanyDescriptionUnit")]
    public partial class TPrintBookkeepingPrinciplesCompanyDescription : TPrintCompanyDescriptionBase
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class BookkeepingPrinciplesMeta : TPrintCompanyDescriptionBase.CompanyDescriptionBaseMeta
        {
            public BookkeepingPrinciplesMeta()
            {
                FInstanceTypeHandle = typeof(TPrintBookkeepingPrinciplesCompanyDescription).TypeHandle;
                FClassParent = TPrintCompanyDescriptionBase.CompanyDescriptionBaseMeta.bsv;
            }

            static BookkeepingPrinciplesMeta() { bsz = new BookkeepingPrinciplesMeta(); RuntimeHelpers.RunClassConstructor(typeof(TPrintBookkeepingPrinciplesCompanyDescription).TypeHandle); }
            /// <summary>
            /// Prints up to ten memos on accounting, legal, tax and audit matters, each under a
            /// heading chosen by a fixed index into CompanyDescriptionBookkeepingPrinciples.txt.
            /// The print order follows the blocks below, not the index order: headings 0, 12, 11,
            /// 1, 7, 9, 3, 4, 5 and 6 in turn. A heading's line position in the file therefore
            /// decides which memo it labels.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                string BodyText;
                TStringList ResourceStrings = new TStringList();
                TAuditStorageUnit A_StgUnit = (TAuditStorageUnit)Report.AppStorageUnit;
                try
                {
                    if (Units.AuditPrint.FillStringListFromFile(ResourceStrings, "CompanyDescriptionBookkeepingPrinciples.txt"))
                    {
                        string Text;
                        // Text holds the model address and BodyText the stored value; for
                        // BasicAddress "a" this first lookup reads
                        // "a/accounting-and-valuation-principles".
                        Text = BasicAddress + "/" + "accounting-and-valuation-principles";
                        BodyText = ((TStrMd)(A_StgUnit.ModelManager.GetModelWithAddress(Text))).Value;
                        if ((ResourceStrings.Count > 0) && (Sys.__n5c13c701d68c16d38d30a747(BodyText, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(0), BodyText);
                        }

                        Text = BasicAddress + "/" + "special-legal-requirements";
                        BodyText = ((TStrMd)(A_StgUnit.ModelManager.GetModelWithAddress(Text))).Value;
                        // Each block guards its own index, so a short file drops only the
                        // higher-indexed headings. With ten heading lines Count is 10: the
                        // special-legal-requirements and accounting-issues memos at indices 12 and
                        // 11 are skipped, and every other block can still print.
                        if ((ResourceStrings.Count > 12) && (Sys.__n5c13c701d68c16d38d30a747(BodyText, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(12), BodyText);
                        }
                        Text = BasicAddress + "/" + "accounting-issues";
                        BodyText = ((TStrMd)(A_StgUnit.ModelManager.GetModelWithAddress(Text))).Value;
                        if ((ResourceStrings.Count > 11) && (Sys.__n5c13c701d68c16d38d30a747(BodyText, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(11), BodyText);
                        }

                        Text = BasicAddress + "/" + "related-parties";
                        BodyText = ((TStrMd)(A_StgUnit.ModelManager.GetModelWithAddress(Text))).Value;
                        if ((ResourceStrings.Count > 1) && (Sys.__n5c13c701d68c16d38d30a747(BodyText, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(1), BodyText);
                        }
                        Text = BasicAddress + "/" + "accounting-estimates";
                        BodyText = ((TStrMd)(A_StgUnit.ModelManager.GetModelWithAddress(Text))).Value;
                        if ((ResourceStrings.Count > 7) && (Sys.__n5c13c701d68c16d38d30a747(BodyText, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(7), BodyText);
                        }

                        Text = BasicAddress + "/" + "unusual-transactions";
                        BodyText = ((TStrMd)(A_StgUnit.ModelManager.GetModelWithAddress(Text))).Value;
                        if ((ResourceStrings.Count > 9) && (Sys.__n5c13c701d68c16d38d30a747(BodyText, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(9), BodyText);
                        }

                        Text = BasicAddress + "/" + "tax-issues";
                        BodyText = ((TStrMd)(A_StgUnit.ModelManager.GetModelWithAddress(Text))).Value;
                        if ((ResourceStrings.Count > 3) && (Sys.__n5c13c701d68c16d38d30a747(BodyText, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(3), BodyText);
                        }
                        Text = BasicAddress + "/" + "charge-issues";
                        BodyText = ((TStrMd)(A_StgUnit.ModelManager.GetModelWithAddress(Text))).Value;
                        if ((ResourceStrings.Count > 4) && (Sys.__n5c13c701d68c16d38d30a747(BodyText, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(4), BodyText);
                        }
                        Text = BasicAddress + "/" + "audit-related-challenges";
                        BodyText = ((TStrMd)(A_StgUnit.ModelManager.GetModelWithAddress(Text))).Value;
                        if ((ResourceStrings.Count > 5) && (Sys.__n5c13c701d68c16d38d30a747(BodyText, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(5), BodyText);
                        }
                        Text = BasicAddress + "/" + "conclusion";
                        BodyText = ((TStrMd)(A_StgUnit.ModelManager.GetModelWithAddress(Text))).Value;
                        if ((ResourceStrings.Count > 6) && (Sys.__n5c13c701d68c16d38d30a747(BodyText, "") != 0))
                        {
                            Report.PrintMemo(ResourceStrings.get_Strings(6), BodyText);
                        }

                        // Runs after all ten memo blocks, still inside the loaded-file branch.
                        TPrintCompanyDescriptionBase.PrintRiskList(this, BasicAddress, MvFormItemMd, Report);
                    }
                }
                finally
                {
                    ResourceStrings.Free();
                }

                Report.PrintAttachmentList(MvFormItemMd);
            }
            /// <summary>
            /// Builds a new TPrintBookkeepingPrinciplesCompanyDescription from the four arguments
            /// unchanged.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintBookkeepingPrinciplesCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }
}
