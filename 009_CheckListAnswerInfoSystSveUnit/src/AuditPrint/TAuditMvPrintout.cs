using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using MvNavigationTreeUnit;
using ReportTypesUnit;

namespace AuditPrint
{
    /// <summary>
    /// The printout of one audit form (a navigation tree item's form, at FormAddress): the form's caption as the
    /// headline, then what the form's printout class prints of it (its class reference's PrintBodyContent, which
    /// may also print the form into another printout: PrintNoPageBreakReportPart).
    /// </summary>
    [TUnitName("AuditPrint")]
    public partial class TAuditMvPrintout : TAuditPrintout
    {
        static readonly Dictionary<Type, gm> FClassReferences = new Dictionary<Type, gm>();

        internal TMvFormItemMd FMvFormItemMd;
        internal string FFormAddress;

        public TAuditMvPrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit)
        {
            FMvFormItemMd = MvFormItemMd;
            FFormAddress = FormAddress;
        }

        public TMvFormItemMd MvFormItemMd
        {
            get { return FMvFormItemMd; }
        }

        public string FormAddress
        {
            get { return FFormAddress; }
        }

        /// <summary>The report name and the page number ("page (pages)") at the top of each page.</summary>
        public override void Header(int aPage)
        {
            TextPrint(FReportName, 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afSmall), TTabAlignment.taLeft);
            PageNumberPrint("%P (%T)", GlueToRightMargin(), Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afSmall), TTabAlignment.taRight, null);
            NewRow(TRowSpacing.rsDouble);
        }

        public override void Body()
        {
            PrintHeadline(FReportName);
            PrintBodyContent(FFormAddress, FMvFormItemMd, this);
        }

        /// <summary>Prints the form at BasicAddress into Report, as this printout's class prints it.</summary>
        public virtual void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            GetClassReference(GetType()).PrintBodyContent(BasicAddress, MvFormItemMd, Report);
        }

        /// <summary>
        /// Prints this printout's form into Report, with no headline or page break of its own (unless its class
        /// reference prints it in a way of its own).
        /// </summary>
        public virtual void PrintNoPageBreakReportPart(TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            gm ClassReference = GetClassReference(GetType());
            if (ClassReference != null && ClassReference.GetType().GetMethod("PrintNoPageBreakReportPart").DeclaringType != typeof(gm))
                ClassReference.PrintNoPageBreakReportPart(MvFormItemMd, Report);
            else
                PrintBodyContent(MvFormItemMd.GetMvAddress(), MvFormItemMd, Report);
        }

        /// <summary>The files attached to the form, each on a row of its own after a blank row; nothing when there are none.</summary>
        public void PrintAttachmentList(TMvFormItemMd MvFormItemMd)
        {
            List<IAttachment> Attachments = GetAttachedFiles(FAppStorageUnit, MvFormItemMd, false);
            if (Attachments.Count == 0)
                return;
            NewRow(TRowSpacing.rsNormal);
            foreach (IAttachment Attachment in Attachments)
            {
                TextPrint(Attachment.Caption, 0.0, Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                NewRow(TRowSpacing.rsNormal);
            }
        }

        /// <summary>
        /// The files attached to the form of the tree item (links as links, references to files outside the archive as
        /// such). The last parameter's meaning is shown by no caller; it changes nothing here.
        /// </summary>
        public static List<IAttachment> GetAttachedFiles(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, bool ForExport)
        {
            List<IAttachment> Result = new List<IAttachment>();
            AttachedFileExtenderUnit.TAttachedFilesExtender Extender = MvUtilsUnit.TMvUtil.GetAttachedFilesExtender(MvFormItemMd);
            for (int I = 0; Extender != null && I < Extender.Count; I++)
            {
                AttachedFileExtenderUnit.TAttachedFile File = Extender.get_Items(I);
                TAttachmentType Kind = File.IsLink ? TAttachmentType.atLink : File.IsExternalFileReference() ? TAttachmentType.atFileReference : TAttachmentType.atFile;
                Result.Add(new TAttachment(File.Description, File.IsLink ? "" : File.FilePath, File.IsLink ? File.FilePath : "", Kind));
            }
            return Result;
        }

        /// <summary>The class reference of the printout class (the one its class declares; else its parent's).</summary>
        static gm GetClassReference(Type PrintoutType)
        {
            lock (FClassReferences)
            {
                gm Result;
                if (FClassReferences.TryGetValue(PrintoutType, out Result))
                    return Result;
                for (Type T = PrintoutType; Result == null && T != null; T = T.BaseType)
                    foreach (Type Nested in T.GetNestedTypes())
                        if (typeof(gm).IsAssignableFrom(Nested) && !Nested.IsAbstract && Nested.GetConstructor(Type.EmptyTypes) != null)
                        {
                            Result = (gm)Activator.CreateInstance(Nested);
                            break;
                        }
                FClassReferences[PrintoutType] = Result;
                return Result;
            }
        }

        /// <summary>The printouts' class reference: makes a printout of a form and prints a form into a printout.</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class gm : TAuditPrintout.Meta
        {
            public static gm biu;

            public gm()
            {
                FInstanceTypeHandle = typeof(TAuditMvPrintout).TypeHandle;
                FClassParent = TAuditPrintout.Meta.Instance;
            }

            static gm()
            {
                biu = new gm();
                RuntimeHelpers.RunClassConstructor(typeof(TAuditMvPrintout).TypeHandle);
            }

            /// <summary>Prints the form at BasicAddress into Sender; the form printouts override it.</summary>
            public virtual void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Sender)
            {
            }

            /// <summary>Prints the form of the tree item into Report (as PrintBodyContent prints it, at the form's address).</summary>
            public virtual void PrintNoPageBreakReportPart(TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                PrintBodyContent(MvFormItemMd.GetMvAddress(), MvFormItemMd, Report);
            }

            public virtual object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TAuditMvPrintout(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }
}
