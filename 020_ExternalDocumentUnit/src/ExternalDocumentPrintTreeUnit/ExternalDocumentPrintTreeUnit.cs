/*
 * Represents an external document as a node in a print tree and prints it outside the normal
 * report pipeline. TExternalDocPrintTree.Print first lets the base node run, then, for a real
 * print with at least one copy, waits until the document file is downloaded. If the tree's topmost
 * node is a PDF root, it wraps the file in a TDummyExternalPdfReport and hands that to the report
 * generator manager. Otherwise it asks the Windows shell to print the file once per requested
 * copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Design;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using ReportGeneratorManagerUnit;
using ReportTypesUnit;
using RendableReportUnit;
using PrintTreeUnit;
using DataProviderInterfaceUnit;
using ExternalDocumentUnit;
using DataProviderUnit;
using AlreVia;

namespace ExternalDocumentPrintTreeUnit
{
    [Borland.Delphi.TUnitName("ExternalDocumentPrintTreeUnit")]
    public class TExternalDocPrintTree: TPrintNode
    {
      /// <summary>
      /// Document whose file is printed; set by the caption/document constructors and read through
      /// ExternalDoc.
      /// </summary>
      internal TExternalDocument FExternalDoc;

      /// <summary>
      /// Creates a node that is not a headline and starts with zero print-outs, so Print does
      /// nothing until NumberOfPrintOuts is raised. Its group id comes from
      /// TExternalDocPrintTreeGroupManager.
      /// </summary>
      public TExternalDocPrintTree(String aCaption, TExternalDocument aExternalDoc): base(aCaption, false, 0, TExternalDocPrintTreeGroupManager.MetaClass.Instance.GroupId())
      {
        FExternalDoc = aExternalDoc;
      }
      
      /// <summary>
      /// Chains to the caption/document constructor, then sets the outline path that Print later
      /// passes to the dummy PDF report.
      /// </summary>
      public TExternalDocPrintTree(String aCaption, TExternalDocument aExternalDoc, System.Collections.Generic.List<string> outlinePath): this(aCaption,  aExternalDoc)
      {
        OutlinePath = outlinePath;
      }
  
      /// <summary>
      /// Disposed_ makes a second call a no-op, so the base teardown runs at most once.
      /// </summary>
      public override void Destroy()
      {
      if(!Disposed_)
        {
        base.Destroy();
        Disposed_ = true;
        }
      }

      public override void Print(TReportGeneratorManager ReportGeneratorManager, bool aPreview)
      {
        // The base print runs even in preview; the external file itself is only sent on a real
        // print.
        base.Print(ReportGeneratorManager, aPreview);
        if(!aPreview && NumberOfPrintOuts > 0)
        {  
          // Blocks until the file is available locally, because both branches below read
          // CompleteFileName.
          FExternalDoc.WaitDocumentDownloaded(null);

          // Only a TPrintTreeRoot at the top can request PDF output; any other root type falls
          // through to the shell branch.
          if((GetTopMostNode() is TPrintTreeRoot) && (((TPrintTreeRoot)(GetTopMostNode())).IsPDF))
          {
            TDummyExternalPdfReport MyReport;
            // The report is built with a fresh data provider and this node's outline path.
            MyReport = new TDummyExternalPdfReport(ReportGeneratorManager, new TDataProvider(), OutlinePath, "");
            MyReport.ReportName = Caption;
            // Attaches the external file to the report by its full path, so the manager's PDF
            // output can include it.
            MyReport.SetDummyForExternalPdf("", 1, FExternalDoc.CompleteFileName);
            (ReportGeneratorManager).Print(MyReport, null);
          }
          else
          {
            // Runs NumberOfPrintOuts times; for example, 3 gives cf = 1, 2, 3 and three shell
            // print requests.
            for(int cnt = 1, stop = NumberOfPrintOuts, cf = cnt; cf <= stop; cf++)
            {
              // Uses the shell "print" verb on the full file name, with the document's folder as
              // the working directory.
              Borland.Vcl.Units.ShellAPI.ShellExecute(System.IntPtr.Zero, "print", FExternalDoc.CompleteFileName, System.IntPtr.Zero, FExternalDoc.FilePath, 5);
            }
          }
        }
      }
      #region Properties
      [Browsable(false)]
      public TExternalDocument ExternalDoc
      {
        get
        {
          TExternalDocument Result = null;
          Result = FExternalDoc;
          return Result;
        }
      }
      #endregion

      #region ExternalDocumentPrintTreeUnit
      /// <summary>
      /// Forces the unit's class constructor to run before this type is used.
      /// </summary>
      static TExternalDocPrintTree()
      {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExternalDocumentPrintTreeUnit.Units.ExternalDocumentPrintTreeUnit).TypeHandle);
      }
      #endregion

      #region *** Constructors ***
      public TExternalDocPrintTree(): base()
      {
      }

      public TExternalDocPrintTree(String aCaption): base(aCaption)
      {
      }

      public TExternalDocPrintTree(String aCaption, bool aIsHeadline): base(aCaption, aIsHeadline)
      {
      }

      public TExternalDocPrintTree(String aCaption, bool aIsHeadline, int aNumberOfPrintOuts): base(aCaption, aIsHeadline, aNumberOfPrintOuts)
      {
      }

      public TExternalDocPrintTree(String aCaption, bool aIsHeadline, int aNumberOfPrintOuts, [In] String aGroupId): base(aCaption, aIsHeadline, aNumberOfPrintOuts, aGroupId)
      {
      }

      public TExternalDocPrintTree(String aCaption, bool aIsHeadline, int aNumberOfPrintOuts, [In] String aGroupId, [In] String aPrintNodeId): base(aCaption, aIsHeadline, aNumberOfPrintOuts, aGroupId, aPrintNodeId)
      {
      }
      
      public TExternalDocPrintTree(bool AOwnsObjects): base(AOwnsObjects)
      {
      }
      #endregion
    }

    /// <summary>
    /// Report that carries an external PDF file into the generator's PDF output, built by
    /// TExternalDocPrintTree.Print.
    /// </summary>
    [Borland.Delphi.TUnitName("ExternalDocumentPrintTreeUnit")]
    public class TDummyExternalPdfReport: TCyveviaReport
    {
      internal const  String cFontSizeNormal = "NM";
      public TDummyExternalPdfReport(Object ReportGeneratorManager, IDataProvider DataProvider, System.Collections.Generic.List<string> OutlinePath, [DefaultParameterValue("")] String ReportName): base(ReportGeneratorManager, DataProvider, ReportName)
      {
        // Stores the outline path in the inherited FOutlinePath.
        FOutlinePath = OutlinePath;
      }
      
      public override void Body()
      {
        base.Body();
        // After the base body, writes a two-space text, left aligned, in the font size named by
        // cFontSizeNormal.
        TextPrint("  ", (0), cFontSizeNormal, TTabAlignment.taLeft, 80);
      }
      #region ExternalDocumentPrintTreeUnit
      static TDummyExternalPdfReport()
      {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExternalDocumentPrintTreeUnit.Units.ExternalDocumentPrintTreeUnit).TypeHandle);
      }
      #endregion
    }
}
