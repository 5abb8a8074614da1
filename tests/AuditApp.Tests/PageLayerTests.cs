/*
 * Tests how a PDF page layer travels through the form layout handler. A registered factory turns a
 * layer element into a layer whose content is read from an archive, and saving writes the element
 * back and the content out to the archive. The archive logs every open and close, so the order of
 * calls can be checked. A second test draws a PDF report and then a PDF layer on a canvas with a
 * shifted viewport origin. It checks that the origin and mapping mode are unchanged afterwards.
 */
using System.Collections.Generic;
using Borland.Vcl;
using Borland.Vcl.Units;
using FileArchiveInterface;
using FormLayoutUnit;
using PageLayerUnit;
using PdfPageLayerUnit;
using PdfReportUnit;
using ReportGeneratorManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class PageLayerTests
    {
        // The program's archives are not in the tree: this one keeps the forms' files in memory and notes what is opened and closed.
        class TMemoryArchive : IFileArchive
        {
            /// <summary>
            /// Keyed by form and file name joined with a backslash, the same key OpenInputStream
            /// builds. An unknown key throws KeyNotFoundException.
            /// </summary>
            public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
            public readonly List<string> Log = new List<string>();

            /// <summary>
            /// Copies the stored bytes into a new stream and rewinds it to 0, so the reader starts
            /// at the first byte.
            /// </summary>
            public TStream OpenInputStream(string Form, string FileName)
            {
                Log.Add("open " + Form + "\\" + FileName);
                TMemoryStream Stream = new TMemoryStream();
                byte[] Data = Files[Form + "\\" + FileName];
                Stream.Write(Data, Data.Length);
                Stream.Position = 0;
                return Stream;
            }

            /// <summary>
            /// Returns a stream that is not kept, so a write shows up only through the log entries.
            /// </summary>
            public TStream OpenOutputStream(string Form, string FileName)
            {
                Log.Add("write " + Form + "\\" + FileName);
                return new TMemoryStream();
            }

            public void CloseInputStream(TStream Stream, string Form, string FileName)
            {
                Log.Add("close " + Form + "\\" + FileName);
            }

            public void CloseOutputStream(TStream Stream, string Form, string FileName)
            {
                Log.Add("closed " + Form + "\\" + FileName);
            }
        }

        /// <summary>
        /// Parses an XML fragment and returns its root element, the node form the handler's
        /// LoadLayer and SaveLayer take.
        /// </summary>
        static IXMLNode Element(string Xml)
        {
            IXMLDocument Document = XmlDoc.NewXMLDocument("1.0");
            Document.LoadFromXML(Xml);
            return Document.GetDocumentElement();
        }

        [Fact]
        public void APdfBackgroundLayerIsLoadedAndSavedThroughTheFormLayoutHandlersFactoryAndArchive()
        {
            TReportGeneratorManager Manager = new TReportGeneratorManager();
            TFormLayoutHandler Handler = Manager.FormLayoutHandler;
            TMemoryArchive Archive = new TMemoryArchive();
            Archive.Files["F1\\bg.pdf"] = new byte[] { 0x25, 0x50, 0x44, 0x46 };
            // The same archive object is given for both constructor arguments, so reads and writes
            // land in one log.
            Handler.RegisterLayerFactory(new TPdfPageLayerFactory(Archive, Archive));

            TPageLayer Layer = Handler.LoadLayer(Manager, "F1",
                Element("<layer><type>TPdfPageLayer</type><href>bg.pdf[2]</href><left>30</left><top>60</top><dpi>300</dpi><property name=\"background\" value=\"true\"/></layer>"));

            TPdfPageLayer Pdf = Assert.IsType<TPdfPageLayer>(Layer);
            Assert.Equal("F1", Pdf.Form);
            Assert.Equal(2, Pdf.GetPageIndex());
            Assert.Equal(60, Pdf.Bounds.Top);
            // Loading opens the content and closes it exactly once, in that order.
            Assert.Equal(new[] { "open F1\\bg.pdf", "close F1\\bg.pdf" }, Archive.Log.ToArray());
            // A layer of a class no registered factory makes is not loaded.
            Assert.Null(Handler.LoadLayer(Manager, "F1", Element("<layer><type>TOtherLayer</type></layer>")));

            // Saved, the layer's element reads back as it was; its content goes to the archive.
            IXMLNode Parent = Element("<page/>");
            Handler.SaveLayer(Parent, Layer);
            // Reads the saved element back with the same handler and archive, so href and the
            // background property are checked after a full round trip.
            TPageLayer Again = Handler.LoadLayer(Manager, "F1", Parent.GetChildNodes().FindNode("layer"));
            Assert.Equal("bg.pdf[2]", Again.Href);
            Assert.True(Again.Properties.IsSet(ReportTypesUnit.Units.ReportTypesUnit.cPropertyBackground, true));
            Assert.Contains("write F1\\bg.pdf", Archive.Log);
            Assert.Contains("closed F1\\bg.pdf", Archive.Log);
        }

        [Fact]
        public void DrawingAPdfLeavesTheCanvasMappingAsItWas()
        {
            // Without the PDF library's licence the report holds no pages; drawing still puts the canvas' mapping back.
            TReportGeneratorManager Manager = new TReportGeneratorManager();
            TPdfReport Report = new TPdfReport(Manager, "missing.pdf");
            Assert.Equal(0, Report.GetPageCount(""));
            TCanvas Canvas = new TCanvas(100, 100);
            // A non-zero origin, so a reset to 0,0 during drawing would be caught.
            Windows.SetViewportOrgEx(Canvas.Handle, 5, 7, System.IntPtr.Zero);

            Report.RenderPage("", 1, Canvas, 100);

            Windows.GetViewportOrgEx(Canvas.Handle, out TPoint Origin);
            Assert.Equal(5, Origin.X);
            Assert.Equal(7, Origin.Y);
            // SetMapMode returns the previous mode, so this both checks that MM_TEXT was kept and
            // restores it.
            Assert.Equal(Windows.MM_TEXT, Windows.SetMapMode(Canvas.Handle, Windows.MM_TEXT));

            TPdfPageLayer Layer = new TPdfPageLayer(Manager);
            // An empty stream gives the layer no content, yet RenderPage is still expected to put
            // the canvas back.
            Layer.LoadContentFromStream(new TMemoryStream());
            Layer.RenderPage(Canvas, 300, 100);
            Windows.GetViewportOrgEx(Canvas.Handle, out Origin);
            Assert.Equal(5, Origin.X);
            Assert.Equal(Windows.MM_TEXT, Windows.SetMapMode(Canvas.Handle, Windows.MM_TEXT));
        }
    }
}
