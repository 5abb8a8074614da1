/*
 * Writes a PDF from per-page metafiles through PDFLibrary and builds a nested bookmark tree from
 * semicolon-separated outline paths. StartPrintJob calls NewPdfFile, which runs InitLibrary to
 * load and unlock the library DLL that matches the process bitness and then opens an empty
 * document. Each AddPage call adds or reuses a page, draws the metafile over the whole page, and
 * passes the page's outline path to GenerateBookmark. Every bookmark node created is appended to
 * FLastNodePath, and each node records the list index of its parent, so later paths can hang under
 * ancestors that already exist. EndPrintJob saves through ClosePdfFile, may post-process
 * annotations, and then releases the export options.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

using DebenuPDFLibraryDLL1511;

using ReportTypesUnit;
using CYVEVIAMessagesUnit;
using PdfExportSettingsUnit;
using ExecuteExternalUnit;
using ReportGeneratorManagerUnit;
namespace PdfGeneratorUnit
{
    [TUnitName("PdfGeneratorUnit")]
    public class TDebenuPdfGenerator : TPdfGenerator
    {
        /// <summary>
        /// Set by NewPdfFile and read by ClosePdfFile and by the annotation step in EndPrintJob,
        /// which runs after FPdfLib has already been cleared.
        /// </summary>
        internal string FFileName;
        internal int FResolution;
        internal TPdfExportSettings FSettings;
        internal Boolean FViewFile;
        
        /// <summary>
        /// Null outside a print job. A non-null value means a document is open, and EndPrintJob
        /// only saves in that case.
        /// </summary>
        internal PDFLibrary FPdfLib = null;
        
        /// <summary>
        /// Passed to UnlockKey in InitLibrary, and also read by TPdfPageLayer, so the generator and
        /// the page layer unlock the library with the same key.
        /// </summary>
        public static readonly string UnlockKey = "<DEBENU_UNLOCK_KEY>";
        
        // A class to handle the nodes of the output
        public class TOutlineNode
        {
            /// <summary>
            /// Id returned by NewOutline. AddSubNodesToParent passes it to the next AddNode as the
            /// parent id so that the children nest under this node.
            /// </summary>
            internal int FOutlineId;
            internal string FOutlinePath;
            internal int FParentOutlineId;
            /// <summary>
            /// Index of the parent node inside FLastNodePath, or -1 for a top-level node.
            /// FindIndexOfCommonAncestor follows these indices upward.
            /// </summary>
            internal int FParentOutlineIndex;
            /// <summary>
            /// 0 for intermediate nodes that AddSubNodesToParent creates only to hold children. The
            /// leaf of each path gets the current page number.
            /// </summary>
            internal int FPageNo;
            public TOutlineNode(int ParentOutlineId, int ParentOutlineIndex, int OutlineId, string OutlinePath, int PageNo):base()
            {
                FParentOutlineId = ParentOutlineId;
                FParentOutlineIndex = ParentOutlineIndex;
                FOutlineId = OutlineId;
                FOutlinePath = OutlinePath;
                FPageNo = PageNo;
            }
            
            [Browsable(false)]
            public int OutlineId
            {
                [TPropertyTypeOverride(typeof(int)), TPropertyTypeOverride_BefStr("N")]
                 get {        /*TOutlineNode.*/     int Result = default(int);
                    Result = FOutlineId;
                    return Result;
                 }
            }
            [Browsable(false)]
            public string OutlinePath
            {
                [TPropertyTypeOverride(typeof(String))]
                 get {        /*TOutlineNode.*/     string Result = "";
                    Result = FOutlinePath;
                    return Result;
                 }
            }
            [Browsable(false)]
            public int ParentOutlineIndex
            {
                [TPropertyTypeOverride(typeof(int)), TPropertyTypeOverride_BefStr("N")]
                 get {        /*TOutlineNode.*/     int Result = default(int);
                    Result = FParentOutlineIndex;
                    return Result;
                 }
            }
            [Browsable(false)]
            public int PageNo
            {
                [TPropertyTypeOverride(typeof(int)), TPropertyTypeOverride_BefStr("N")]
                 get {        /*TOutlineNode.*/     int Result = default(int);
                    Result = FPageNo;
                    return Result;
                 }
            }
            /// <summary>
            /// Free and the class-reflection members below forward to TObjectHelper, giving the
            /// node the usual Delphi TObject surface.
            /// </summary>
            public void Free()
            {
                TObjectHelper.Free(this);
            }
            [return:TAliasType(typeof(TClass))]
            public TClass ClassType()
            {
                return TObjectHelper.ClassType(this);
            }
            /// <summary>
            /// Acts as the class-reference type that the static members below take as Self.
            /// </summary>
            public delegate TOutlineNode TOutlineNodeClass(string InstanceCreationHandle = null);
            [TMethod(TMethodKind.Static)]
            public static string ClassName(TOutlineNodeClass Self)
            {
                return TObjectHelper.ClassName(Self);
            }
            [TMethod(TMethodKind.Static)]
            public static Boolean ClassNameIs(TOutlineNodeClass Self, /*[In]*/ string Name)
            {
                return TObjectHelper.ClassNameIs(Self, Name);
            }
            [TMethod(TMethodKind.Static)]
            [return:TAliasType(typeof(TClass))]
            public static TClass ClassParent(TOutlineNodeClass Self)
            {
                return TObjectHelper.ClassParent(Self);
            }
            [TMethod(TMethodKind.Static)]
            public static Type ClassInfo(TOutlineNodeClass Self)
            {
                return TObjectHelper.ClassInfo(Self);
            }
            public object FieldAddress(/*[In]*/ string AName)
            {
                return TObjectHelper.FieldAddress(this, AName);
            }
            [TMethod(TMethodKind.Static)]
            public static Boolean InheritsFrom(TOutlineNodeClass Self, TClass AClass)
            {
                return TObjectHelper.InheritsFrom(Self, AClass);
            }
            [TMethod(TMethodKind.Static)]
            public static System.Reflection.MemberInfo MethodAddress(TOutlineNodeClass Self, /*[In]*/ string AName)
            {
                return TObjectHelper.MethodAddress(Self, AName);
            }
            [TMethod(TMethodKind.Static)]
            public static string MethodName(TOutlineNodeClass Self, System.Reflection.MemberInfo ACode)
            {
                return TObjectHelper.MethodName(Self, ACode);
            }
            public void Dispatch(ref object Message)
            {
                TObjectHelper.Dispatch(this, ref Message);
            }
        }

        /// <summary>
        /// Holds every outline node in creation order. Nodes are never removed, so the
        /// ParentOutlineIndex values stored in the nodes stay valid for the whole job.
        /// </summary>
        internal TObjectList FLastNodePath = null;
        /// <summary>
        /// Number of pages added so far, and therefore also the 1-based number of the current page.
        /// 0 means no page has been placed yet.
        /// </summary>
        internal int FPageCount = 0;
        
        internal void SetDocInfo()
        {
        }

        /// <summary>
        /// Registered as the export options' OnIsPrintingEvent in the constructor. It returns true
        /// whatever document is passed in.
        /// </summary>
        internal Boolean OnIsPrinting(object PdfDocument)
        { 
            Boolean Result = default(Boolean);
            Result = true;
            return Result;
        }

        /// <summary>
        /// Picks the DLL from the pointer size: 4 bytes means a 32-bit process. If unlocking fails,
        /// the exception leaves FPdfLib assigned, which is why StartPrintJob clears it. A4 is only
        /// the starting page size, because AddPage resizes every page to its metafile.
        /// </summary>
        internal void InitLibrary()
        {
            FPageCount = 0;
            String DLLFile;
            
            if (IntPtr.Size == 4)
            {
                DLLFile = "DebenuPDFLibraryDLL1511.dll";
            }
            else
            {
                DLLFile = "DebenuPDFLibrary64DLL1511.dll";
            }

            FPdfLib = new PDFLibrary(DLLFile);
            if (FPdfLib.UnlockKey(UnlockKey) != 1)
            {
                throw new Exception("Can not initialize library " + DLLFile);
            }

            FPdfLib.SetPageSize("A4");
        }

        /// <summary>
        /// Must run before any AddPage call. It opens the document and starts a fresh bookmark list
        /// and page counter, so outlines from an earlier job never leak into this one.
        /// </summary>
        internal void NewPdfFile(String FileName, Boolean AutoLaunch)
        {
            FFileName = FileName;

            InitLibrary();

            FPdfLib.NewDocument();

            FLastNodePath = new TObjectList();
            // The list only references the nodes and does not free them when it is cleared or
            // freed.
            FLastNodePath.OwnsObjects = false;
            FPageCount = 0;
        }

        /// <summary>
        /// FPdfLib is cleared before the exception is raised, so after a failed save
        /// IsPdfDocumentAssigned reports false and a second EndPrintJob call does not try to save
        /// again.
        /// </summary>
        internal void ClosePdfFile()
        {
            Boolean Saved = FPdfLib.SaveToFile(FFileName) == 1;
            FPdfLib = null;
            if (!Saved)
            {
                throw new Exception("Can not save file " + FFileName);
            }
        }

        /// <summary>
        /// Example: with existing nodes "A" (index 0) and "A;B" (index 1, parent 0), the new path
        /// "A;C;D" splits into [A,C,D]. The ancestor search finds index 0, and its path splits into
        /// [A], giving a count of 1. AddSubNodesToParent then adds C under A with page 0 and D
        /// under C with the current page. The list is searched through FLastNodePath, and the page
        /// is taken from FPageCount.
        /// </summary>
        internal void GenerateBookmark(String OutlinePath, TObjectList LastNodePath, int PageNo)
        {
            TStringList PathList;
            TStringList LastPath;
            int LastPathSplitCount;
            int LastCommonAncestor;

            if (OutlinePath != "")
            {
                // Split outline-path into separate nodes in StringList
                PathList = SplitOutlinePath(OutlinePath);
                
                // Find common parent node in OutlinePath
                LastCommonAncestor = FindIndexOfCommonAncestor(OutlinePath, ((TList)FLastNodePath).Count - 1);

                // When there is no common ancestor (-1), an empty list gives a start count of 0,
                // so every component of the path is created from the top level.
                if (LastCommonAncestor >= 0)
                {
                    LastPath = SplitOutlinePath(((TOutlineNode)(((TList)FLastNodePath)[LastCommonAncestor])).OutlinePath);
                }
                else
                {
                    LastPath = new TStringList();
                }

                try
                {
                    LastPathSplitCount = LastPath.Count;

                    AddSubNodesToParent(LastCommonAncestor, LastPathSplitCount, PathList);
                }
                finally
                {
                    PathList.Free();
                    LastPath.Free();
                }
            }
        }

        /// <summary>
        /// Walks from LastNodeIndex up through the parent indices and returns the first node whose
        /// path plus ";" is a prefix of OutlinePath. Pos returns 1 for a prefix. The appended ";"
        /// makes only whole components match, so "A" does not match "AB;C". Only the ancestors of
        /// the last node added are checked. A path that equals an existing node's path matches that
        /// node's parent, not the node itself. The result is -1 if the list is empty or nothing
        /// matches.
        /// </summary>
        internal int FindIndexOfCommonAncestor(String OutlinePath, int LastNodeIndex)
        {
            int Result = default(int);
            String OutlinePath2;
            
            Result = -1;
            
            if (LastNodeIndex >= 0)
            {
                do
                {
                    OutlinePath2 = ((TOutlineNode)(((TList)FLastNodePath)[LastNodeIndex])).OutlinePath + ";";

                    if (Borland.Delphi.Units.System.Pos(OutlinePath2, OutlinePath) == 1)
                    {
                        Result = LastNodeIndex;
                        break;
                    }
                    LastNodeIndex = ((TOutlineNode)(((TList)FLastNodePath)[LastNodeIndex])).ParentOutlineIndex;
                }
                while (LastNodeIndex >= 0);
            }
            return Result;
        }

        /// <summary>
        /// Components from OutlineIndexStart through Count-2 become intermediate nodes with page 0,
        /// each one the parent of the next. The last component becomes the leaf and points to
        /// FPageCount. Node paths are rebuilt by joining each component onto the parent path with
        /// ";".
        /// </summary>
        internal void AddSubNodesToParent(int ParentIndex, int OutlineIndexStart, TStringList OutlinePathList)
        {
            int ParentOutlineId;
            int I;
            int LastI;
            String LastBookmark;
            String OutlinePath;

            if (ParentIndex >= 0)
            {
                ParentOutlineId = ((TOutlineNode)(((TList)FLastNodePath)[ParentIndex])).OutlineId;
                LastBookmark = ((TOutlineNode)(((TList)FLastNodePath)[ParentIndex])).OutlinePath;
            }
            else
            {
                ParentOutlineId = 0;
                LastBookmark = "";
            }

            I = OutlineIndexStart;
            // Last intermediate component. Incrementing it in the loop header turns it into an
            // exclusive bound. Example: Count 3 and start 1 give LastI 1, then 2, so only index 1
            // is added before the leaf at index 2.
            LastI = ((TStrings)OutlinePathList).Count - 2;

            // Skipped when the leaf's parent already exists, so only the leaf node is added.
            if (LastI >= I)
            {
                for (LastI++; I != LastI; I++)
                {
                    if (ParentIndex >= 0)
                    {
                        OutlinePath = LastBookmark + ";" + ((TStrings)OutlinePathList)[I];
                    }
                    else
                    {
                        OutlinePath = ((TStrings)OutlinePathList)[I];
                    }

                    ParentOutlineId = AddNode(ParentOutlineId, ParentIndex, OutlinePath, ((TStrings)OutlinePathList)[I], 0);
                    LastBookmark = OutlinePath;
                    // The node just added sits at the end of the list, so the next component nests
                    // under it.
                    ParentIndex = ((TList)FLastNodePath).Count - 1;
                }
            }
            // An empty LastBookmark means the leaf is at the top level, so its path gets no
            // leading separator.
            if (LastBookmark != "")
            {
                OutlinePath = LastBookmark + ";" + ((TStrings)OutlinePathList)[((TStrings)OutlinePathList).Count - 1];
            }
            else
            {
                OutlinePath = ((TStrings)OutlinePathList)[((TStrings)OutlinePathList).Count - 1];
            }
            // AddPage has already set FPageCount to the current page before bookmarks are
            // generated, so the leaf points at the page just drawn.
            AddNode(ParentOutlineId, ParentIndex, OutlinePath, ((TStrings)OutlinePathList)[((TStrings)OutlinePathList).Count - 1], FPageCount);
        }

        /// <summary>
        /// Parent id 0 makes a top-level outline. The current page height is passed as the position
        /// argument. The new id is returned so the caller can chain it as the next parent.
        /// </summary>
        internal int AddNode(int ParentOutlineId, int ParentIndex, string OutlinePath, String Title, int PageNo)
        {
            int Result = default(int);
            int OutlineId;
            
            OutlineId = FPdfLib.NewOutline(ParentOutlineId, Title, PageNo, FPdfLib.PageHeight());
            ((TList)FLastNodePath).Add(new TOutlineNode(ParentOutlineId, ParentIndex, OutlineId, OutlinePath, PageNo));
            
            Result = OutlineId;
            return Result;
        }

        /// <summary>
        /// With StrictDelimiter set, only ";" splits the text and spaces stay inside names, so "A;B
        /// C" gives [A, "B C"]. The caller owns the returned list and frees it.
        /// </summary>
        internal TStringList SplitOutlinePath(string OutlinePath)
        {
            TStringList Result = default(TStringList);
            Result = new TStringList();

            ((TStrings)Result).Delimiter = ';';
            ((TStrings)Result).StrictDelimiter = true;
            ((TStrings)Result).DelimitedText = OutlinePath;
            return Result;
        }

        protected internal override void SetAnnotation(/*[In]*/ string Title, /*[In]*/ string Data)
        {
            // PDF y coordinates grow upward from the bottom, so PageHeight minus 30 places the
            // note 30 units below the top edge of the current page.
            FPdfLib.AddNoteAnnotation(30.0, FPdfLib.PageHeight() - 30.0, 1, 0.0, 0.0, 100.0, 100.0, Title, Data, 0.0, 0.0, 1.0, 0);
        }

        /// <summary>
        /// The first call uses the page that NewDocument already created, so the counter becomes 1
        /// without calling NewPage. Later calls take the new page count that NewPage returns.
        /// </summary>
        protected internal override void AddPage(string WmfFile, Boolean PagePortrait, string OutlinePath, TEmfSize EmfSize)
        {
            int PageWidth;
            int PageHeight;
            int EmfId;

            if (FPageCount == 0)
            {
                FPageCount = 1;
            }
            else
            {
                FPageCount = FPdfLib.NewPage();
            }
            
            // A 0 here, from NewPage, means no page was added, so drawing and bookmarking are
            // skipped.
            if (FPageCount != 0)
            {
                FPdfLib.SelectPage(FPageCount);

                // ImportEMFFromFile returns an image id. The image must be selected before
                // DrawImage can draw it.
                EmfId = FPdfLib.ImportEMFFromFile(WmfFile, 1, 0);
             
                FPdfLib.SelectImage(EmfId);

                // Converts metafile pixels to PDF points at 72 per inch. Example: 2480 × 3508
                // pixels at 300 dpi gives 595 × 842 points.
                PageWidth = (int)(System.Math.Round((double)(EmfSize.Width * 72) / (double)EmfSize.Dpi));
                PageHeight = (int)(System.Math.Round((double)(EmfSize.Height * 72) / (double)EmfSize.Dpi));

                FPdfLib.SetPageDimensions(PageWidth, PageHeight);

                // The image is placed with its top-left corner at the page's top edge and drawn at
                // the full page size, so it covers the page exactly.
                FPdfLib.DrawImage(0, PageHeight, PageWidth, PageHeight);

                if (OutlinePath != "")
                {
                    GenerateBookmark(OutlinePath, FLastNodePath, FPageCount);
                }
            }
        }

        protected internal override Boolean IsPdfDocumentAssigned()
        {
            Boolean Result = default(Boolean);
            Result = FPdfLib != null;
            return Result;
        }

        protected internal override Boolean IsPdfDocumentPrinting()
        {
            Boolean Result = default(Boolean);
            Result = FPdfLib != null;
            return Result;
        }

        protected internal override void AddAttachment(string Caption , string FilePath , string MimeType , Boolean IsLink , string Url , string OutlinePath)
        {
            throw new Exception("AddAttachment not implemented in TDebenuPdfGenerator");
        }
        /// <summary>
        /// The OnIsPrinting hook registered here is removed in Dispose, so the export options never
        /// call into a disposed generator.
        /// </summary>
        public TDebenuPdfGenerator(TReportGeneratorManager Manager)
            : base(Manager)
        {
            FExportOptions.OnIsPrintingEvent = this.OnIsPrinting;
            FViewFile = false;
            FPageCount = 0;
        }
        public override void Dispose()
        {
            if (!Disposed_)
            {
                FExportOptions.OnIsPrintingEvent = null;
                
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Errors are turned into a false return. On failure the exception is exposed through
        /// ExceptObject while EndPrintJob runs the end-of-job cleanup, and it is cleared
        /// afterwards.
        /// </summary>
        public override Boolean StartPrintJob()
        {
            Boolean Result = default(Boolean);
            Result = false;
            try
            {
                NewPdfFile(this.ExportSettings.FileName, this.ExportSettings.ViewFile);
                
                FCountedPageNo = 1;
                Result = true;
            }
            catch (Exception E)
            {
                SystemObj.ExceptObject = E;
                
                // Nothing was opened to save, so the library (null, or one that did not unlock) is
                // dropped and EndPrintJob skips the save.
                FPdfLib = null;
                EndPrintJob();
                SystemObj.ExceptObject = null;
            }
            return Result;
        }

        /// <summary>
        /// A save failure is reported through ErrMsg and returned as false rather than thrown.
        /// Annotation conversion runs only on a file that was saved. The export options are
        /// released and EndExportJob is called whatever the outcome.
        /// </summary>
        public override Boolean EndPrintJob()
        {
            Boolean Saved = true;
            if (FPdfLib != null)
            {
                try
                {
                    ClosePdfFile();
                }
                catch (Exception E)
                {
                    Saved = false;
                    FExportOptions.ExportSettings.ErrMsg(TErrMsgKind.emsgError, 0, 
                        SysUtils.Format(ReportGeneratorStrings.Units.ReportGeneratorStrings.ExportPdfFailedStr, new object[] { E.Message }),
                        "", "");
                }
            }

            if (Saved && FAnnotationUsed)
            {
                String ErrorMessage;

                if (!TExecuteExternal.ConvertAnnotationInPdfToExternalDocuments(
                    FFileName, out ErrorMessage))
                {
                    FExportOptions.ExportSettings.ErrMsg(TErrMsgKind.emsgError, 0, 
                        SysUtils.Format(ReportGeneratorStrings.Units.ReportGeneratorStrings.ExportPdfFailedStr, new object[] { ErrorMessage }),
                        "", "");
                }
            }

            FExportOptions.PdfDocument = null;
            FExportOptions.ExportSettings = null;

            this.EndExportJob();
            return Saved;
        }
        public override void DoRenderPage(TPaperSize ReportPageSize, TPageMarginsMM ReportMarginsMM, global::Borland.Vcl.TPrinterOrientation ReportPageOrientation, IRendableReportData Report, string PageSequenceId, int SerialPageNo, ref bool AddOutlineFlag)
        {
        }
    }
}
