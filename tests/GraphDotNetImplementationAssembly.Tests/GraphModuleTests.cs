/*
 * Tests how GraphModule passes its settings and series to a chart component, and how
 * GraphDataCarrier builds, pads, colours and copies series. A recorder stands in for the component
 * by acting as its own factory. Whatever the module sends therefore ends up in public fields the
 * tests read. GraphModule.NewGraphInstance is static, so each module test assigns it before
 * constructing and initialising the module.
 */
using System;
using System.Drawing;
using GraphDataCarrierBaseUnit;
using GraphDotNetImplementationAssembly;
using GraphModuleBaseUnit;
using GraphUtilityTypesUnit;
using Xunit;

namespace GraphDotNetImplementationAssembly.Tests
{
	// Records what GraphModule hands to the chart component (the WPF GraphComponent can't run here).
	class RecordingGraph : IGraphComponent, IGraphFactory
	{
		/// <summary>
		/// The last carrier SetData received; tests compare it by reference with the module's own
		/// carrier.
		/// </summary>
		public GraphDataCarrier Data;
		public string FileName;
		public GraphFileFormat Format;
		public int Dialogs;
		/// <summary>
		/// Returns itself, so the factory and the component the module gets are one object.
		/// </summary>
		public IGraphComponent NewGraphInstance() { return this; }
		public void SetData(GraphDataCarrier dataCarrier) { Data = dataCarrier; }
		public bool GetChartAsFile(string fileName, GraphFileFormat fileFormat) { FileName = fileName; Format = fileFormat; return true; }
		public object GetChartAsCanvas() { return "canvas"; }
		public object GetChartAsImageObject() { return "image"; }
		public void ShowGraphAsDlg() { Dialogs++; }
	}

	public class GraphModuleTests
	{
		static GraphModule NewModule(RecordingGraph graph)
		{
			GraphModule.NewGraphInstance = graph;
			var module = new GraphModule();
			module.Init();
			return module;
		}

		[Fact]
		public void ModuleHandsFilledCarrierToComponent()
		{
			var graph = new RecordingGraph();
			var module = NewModule(graph);
			((TGraphModuleBase)module).GraphTitle = "Soliditet";
			((TGraphModuleBase)module).ShowLegend = false;
			((TGraphModuleBase)module).GraphWidth = 285;
			// GraphStyle is set before the series are added; the second series is then checked to
			// carry Line.
			module.GraphStyle = TGraphStyle.Line;
			module.AddDataSerie("2023", "%", new double[] { 1, 2, 3 });
			module.AddDataSerie("2024", "%", new double[] { 4, 5, 6 });
			module.AddTrend("trend", new double[] { 1, 2, 3 }, new double[] { 4, 5, 6 }, 2, GraphTrendTypes.Polynomial);

			Assert.True(module.GetGraphAsFile("graph.png"));
			Assert.Equal("graph.png", graph.FileName);
			Assert.Equal(GraphFileFormat.Png, graph.Format);
			GraphDataCarrier data = graph.Data;
			// The same reference: the module hands over its own carrier rather than a copy.
			Assert.Same(module.GetDataCarrier(), data);
			Assert.Equal("Soliditet", data.GraphTitle);
			Assert.False(data.ShowLegend);
			Assert.Equal(285, data.GraphWidth);
			Assert.Equal(2, data.NoOfSeries());
			var second = (GraphSeries)data.GetSerie(1);
			Assert.Equal(new double[] { 4, 5, 6 }, second.YData);
			Assert.Equal(TGraphStyle.Line, second.GraphStyle);
			// Each series takes the next colour of the carrier's palette.
			Assert.Equal(Color.FromArgb(38, 113, 170).ToArgb(), ((GraphSeries)data.GetSerie(0)).ChartColor.ToArgb());
			Assert.Equal(Color.FromArgb(206, 131, 25).ToArgb(), second.ChartColor.ToArgb());
			Assert.Equal(TColorSet.PELTAVEL_GRAPH_SET, data.ColorSet);
			var trend = Assert.IsType<GraphTrend>(data.GetSpecialCurve(0));
			Assert.Equal(GraphTrendTypes.Polynomial, trend.TrendType);
			Assert.Equal(2, trend.Order);

			// The frame and image calls return whatever the component returns, here the recorder's
			// fixed strings.
			Assert.Equal("canvas", module.GetGraphFrame(null));
			Assert.Equal("image", module.GetGraphImage(Color.White, 1));
			module.ShowGraphAsDlg();
			Assert.Equal(1, graph.Dialogs);
		}

		[Fact]
		public void SetDataCarrierReplacesTheCarrierTheComponentGets()
		{
			var graph = new RecordingGraph();
			var module = NewModule(graph);
			var carrier = new GraphDataCarrier();
			// The replacement carrier, not the module's original, is what the component receives
			// on the next export.
			module.SetDataCarrier(carrier, false);
			module.GetGraphAsFile("x.png");
			Assert.Same(carrier, graph.Data);
		}

		[Fact]
		public void SeriesOfUnequalLengthArePaddedWithZeros()
		{
			var data = new GraphDataCarrier();
			data.SetDataSerieWithStrings("a", "", new[] { "1", "2" }, TGraphStyle.Bar);
			// The longest series has four values, so the two-value series is padded to 1, 2, 0, 0;
			// "x" does not parse and reads as 0.
			data.SetDataSerieWithStrings("b", "", new[] { "3", "x", "5", "6" }, TGraphStyle.Line, Color.Red, "", "right");
			// An empty series is not added, which is why the count is two.
			data.SetDataSerieWithStrings("none", "", new string[0], TGraphStyle.Line);

			Assert.Equal(2, data.NoOfSeries());
			Assert.Equal(new double[] { 1, 2, 0, 0 }, data.GetSerie(0).GetData());
			var b = (GraphSeries)data.GetSerie(1);
			Assert.Equal(new double[] { 3, 0, 5, 6 }, b.YData);
			Assert.Equal("", b.AxisX);
			Assert.Equal("right", b.AxisY);
		}

		[Fact]
		public void PaletteStartsOverAfterTenColours()
		{
			var data = new GraphDataCarrier();
			Color first = data.GetNextFreeColor();
			// Nine more calls make ten in all, so the eleventh call returns the first colour
			// again.
			for (int i = 0; i < 9; i++)
				data.GetNextFreeColor();
			Assert.Equal(first, data.GetNextFreeColor());
		}

		[Fact]
		public void DefaultAxesAreXAndY()
		{
			var data = new GraphDataCarrier();
			Assert.Equal(AxisTypes.XAxis, data.DefaultXAxis.AxisType);
			Assert.Equal(AxisTypes.YAxis, data.DefaultYAxis.AxisType);
		}

		[Fact]
		public void TitleFontSetUnderEitherNameIsTheOneRendered()
		{
			var data = new GraphDataCarrier();
			var font = new Font("Times New Roman", 12f);
			((TDataCarrierForGraph)data).TitleTitleFont = font;
			Assert.Same(font, data.GraphTitleFont);
		}

		[Fact]
		public void GanttSeriesKeepsHighAndLowApart()
		{
			var data = new GraphDataCarrier();
			var hi = new[] { new DateTime(2024, 3, 1) };
			var low = new[] { new DateTime(2024, 1, 1) };
			data.SetGanttSerie("plan", "", hi, low);
			var gantt = (GraphSeriesGantt)data.GetSerie(0);
			// The Gantt series keeps the arrays it was given, by reference, without swapping high
			// and low.
			Assert.Same(hi, gantt.GanttHiData);
			Assert.Same(low, gantt.GanttLowData);
			Assert.Equal(TGraphStyle.Gantt, gantt.GraphStyle);
		}

		[Fact]
		public void CopyTakesCandleAndGanttSeries()
		{
			var data = new GraphDataCarrier();
			data.SetCandleSerie("k", "", new double[] { 1 }, new double[] { 4 }, new double[] { 1 }, new double[] { 2 }, new double[] { 3 });
			data.SetGanttSerie("plan", "", new[] { new DateTime(2024, 3, 1) }, new[] { new DateTime(2024, 1, 1) });
			var copy = (GraphDataCarrier)data.GetCopy();
			// The values are passed as 1, 4, 1, 2, 3; the copy's high data holds 4, the second
			// argument.
			Assert.Equal(4, ((GraphSeriesCandle)copy.GetSerie(0)).CandleHiData[0]);
			Assert.Equal(new DateTime(2024, 3, 1), ((GraphSeriesGantt)copy.GetSerie(1)).GanttHiData[0]);
		}

		[Fact]
		public void CopyHasOwnSeriesAndAxes()
		{
			var data = new GraphDataCarrier();
			data.GraphTitle = "t";
			data.AddTrend("trend", new double[] { 1 }, new double[] { 2 }, 1, GraphTrendTypes.AverageY);
			data.SetDataSerie("a", "", new double[] { 1, 2 }, TGraphStyle.Bar);
			data.AxisList.Add(new GraphAxis("right", AxisTypes.YAxis));
			var copy = (GraphDataCarrier)data.GetCopy();

			Assert.Equal("t", copy.GraphTitle);
			Assert.Equal(1, copy.NoOfSeries());
			// Series and axes are deep copies: editing the copy's YData or axis Max leaves the
			// source unchanged.
			Assert.NotSame(data.GetSerie(0), copy.GetSerie(0));
			((GraphSeries)copy.GetSerie(0)).YData[0] = 9;
			Assert.Equal(1, ((GraphSeries)data.GetSerie(0)).YData[0]);
			copy.AxisList[0].Max = 7;
			Assert.Equal(0, data.AxisList[0].Max);
			// Unlike the series, the trend curve is shared by reference between source and copy.
			Assert.Same(data.GetSpecialCurve(0), copy.GetSpecialCurve(0));
			// The next colour is the same in copy and source.
			Assert.Equal(data.GetNextFreeColor(), copy.GetNextFreeColor());
		}
	}
}
