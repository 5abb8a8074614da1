/*
 * Tests the graph frame component and the report hook with PngGraph installed as the chart factory
 * through the static GraphModule.NewGraphInstance, which each test sets again. PngGraph hands
 * itself out as the graph instance and stores the carrier passed to SetData. On GetChartAsFile it
 * records the file name and the carrier's Dpi, then writes a solid red PNG of GraphWidth by
 * GraphHeight. The tests then check the computed size, how many renders happened, and which canvas
 * pixels turned red.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Borland.Vcl;
using GraphDotNetImplementationAssembly;
using GraphNetFrameComponent;
using ReportTypesUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// Stands for the program's WPF chart component (062's GraphFactory): renders the carrier as a
    /// red PNG of the carrier's size and keeps what it was asked.
    /// </summary>
    class PngGraph : IGraphComponent, IGraphFactory
    {
        /// <summary>
        /// Files and Dpis get one entry per render, in call order, so their counts show whether a
        /// caller rendered again or reused an earlier image.
        /// </summary>
        public readonly List<string> Files = new List<string>();
        public readonly List<double> Dpis = new List<double>();
        /// <summary>
        /// GetChartAsFile reads this carrier, so SetData must be called before any render.
        /// </summary>
        GraphDataCarrier Carrier;

        public IGraphComponent NewGraphInstance() { return this; }
        public void SetData(GraphDataCarrier dataCarrier) { Carrier = dataCarrier; }
        public bool GetChartAsFile(string fileName, GraphFileFormat fileFormat)
        {
            Files.Add(fileName);
            Dpis.Add(Carrier.Dpi);
            // Bitmap throws ArgumentException for a width or height of zero or less, so the
            // carrier must already hold a positive size here.
            using (Bitmap B = new Bitmap(Carrier.GraphWidth, Carrier.GraphHeight))
            {
                using (Graphics G = Graphics.FromImage(B))
                    G.Clear(Color.Red);
                B.Save(fileName, ImageFormat.Png);
            }
            return true;
        }
        public object GetChartAsCanvas() { return null; }
        public object GetChartAsImageObject() { return null; }
        public void ShowGraphAsDlg() { }
    }

    public class GraphNetFrameTests
    {
        static readonly TColor RedPixel = (TColor)0x0000FF;

        [Fact]
        public void ComponentShowsTheCarrierRenderedAtItsOwnSize()
        {
            PngGraph Graph = new PngGraph();
            GraphModule.NewGraphInstance = Graph;
            TGraphNetFrameComponent Component = new TGraphNetFrameComponent(null);
            GraphDataCarrier Carrier = new GraphDataCarrier();
            Carrier.SetDataSerie("Sales", "", new double[] { 1, 2, 3 });

            // Setting DataCarrier is what sizes the carrier and makes the first render, which the
            // following checks depend on.
            Component.DataCarrier = Carrier;

            // The frame fills the component (alClient), so the graph takes the component's size.
            Assert.Equal(Component.Width, Carrier.GraphWidth);
            Assert.Equal(Component.Height, Carrier.GraphHeight);
            TImage Image = Component.GetImage(TColor.clWhite);
            Assert.Equal(Component.Width, Image.Picture.Graphic.Width);
            // GetImage must return a graphic of its own rather than the frame's, so the caller can
            // keep it after the frame changes.
            Assert.NotSame(Component.Frame.Image.Picture.Graphic, Image.Picture.Graphic);
            // The PNG is written to a file only to be loaded again; it is expected to be deleted
            // afterwards.
            Assert.False(File.Exists(Graph.Files[0]));
        }

        /// <summary>
        /// DPI is 96 and Scale is a percentage. Viewport 2 against window 1 makes a 2:1 mapping, so
        /// a logical point (10, 20) lands at pixel (20, 40) on screen viewports.
        /// </summary>
        static TViewportDpiAndScale Scale(TViewPortType Type, int Percent)
        {
            TViewportDpiAndScale S = new TViewportDpiAndScale();
            S.ViewPortType = Type;
            S.DPI = 96;
            S.Scale = Percent;
            S.ViewPortX = 2;
            S.ViewPortY = 2;
            S.WndX = 1;
            S.WndY = 1;
            return S;
        }

        [Fact]
        public void ReportHookDrawsTheGraphAndRendersAgainOnlyForAnotherScale()
        {
            PngGraph Graph = new PngGraph();
            GraphModule.NewGraphInstance = Graph;
            GraphDataCarrier Carrier = new GraphDataCarrier();
            TCanvas Canvas = new TCanvas(400, 400);

            // The expected numbers match 625 × 96 / 300 = 200 and 312 × 96 / 300 = 99.84, shown as
            // 100, while the Dpi passed to the chart is 96 × 150 / 100 = 144.
            GraphNetFrameUnit.Units.GraphNetFrameUnit.CyveviaReportHookInNet(Canvas, Carrier, 10, 20, 625, 312, Scale(TViewPortType.ptScreen, 150));

            // Report units are 300 dpi: 625 x 312 becomes 200 x 100 pixels at 96 * 150 % dpi,
            // drawn where the canvas' 2:1 viewport puts (10, 20).
            Assert.Equal(200, Carrier.GraphWidth);
            Assert.Equal(100, Carrier.GraphHeight);
            Assert.Equal(new double[] { 144 }, Graph.Dpis.ToArray());
            // The pixel at (20, 40) is red and its left and upper neighbours are not, so the
            // graph's top-left corner sits exactly on the mapped point.
            Assert.Equal(RedPixel, Canvas.get_Pixels(20, 40));
            Assert.NotEqual(RedPixel, Canvas.get_Pixels(19, 40));
            Assert.NotEqual(RedPixel, Canvas.get_Pixels(20, 39));

            // The same carrier, size and scale render nothing new, so the earlier image is drawn
            // again.
            GraphNetFrameUnit.Units.GraphNetFrameUnit.CyveviaReportHookInNet(Canvas, Carrier, 10, 20, 625, 312, Scale(TViewPortType.ptScreen, 150));
            Assert.Single(Graph.Files);

            // A new scale of 100 % forces a second render at 96 × 100 / 100 = 96 dpi.
            GraphNetFrameUnit.Units.GraphNetFrameUnit.CyveviaReportHookInNet(Canvas, Carrier, 10, 20, 625, 312, Scale(TViewPortType.ptScreen, 100));
            Assert.Equal(2, Graph.Files.Count);
            Assert.Equal(96, Graph.Dpis[1]);
        }

        [Fact]
        public void MetafileIsRenderedAt300DpiAndPlacedWithoutViewportConversion()
        {
            PngGraph Graph = new PngGraph();
            GraphModule.NewGraphInstance = Graph;
            GraphDataCarrier Carrier = new GraphDataCarrier();
            TCanvas Canvas = new TCanvas(400, 400);

            // For a metafile the Dpi is 300 × 50 / 100 = 150, and the graph goes at (10, 20) as
            // given, without the 2:1 viewport mapping.
            GraphNetFrameUnit.Units.GraphNetFrameUnit.CyveviaReportHookInNet(Canvas, Carrier, 10, 20, 625, 312, Scale(TViewPortType.ptMetaFile, 50));

            Assert.Equal(150, Graph.Dpis[0]);
            Assert.Equal(RedPixel, Canvas.get_Pixels(10, 20));
            Assert.NotEqual(RedPixel, Canvas.get_Pixels(9, 20));
        }
    }
}
