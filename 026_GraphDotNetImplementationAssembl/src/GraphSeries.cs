/*
 * Extends the base series with per-series display settings and adds three specialised kinds:
 * bubble with size values, candle with high, low, open and close arrays, and Gantt with start and
 * end dates. Each kind overrides Assign, calling the base first and then copying its own fields,
 * so copying a derived series fills every layer.
 */
using System;
using System.Drawing;
using GraphSeriesBaseUnit;
using GraphUtilityTypesUnit;

namespace GraphDotNetImplementationAssembly
{
	public class GraphSeries : TSerie
	{
		public double[] YData { get; set; }
		public double Opacity { get; set; }
		public String AxisX { get; set; }
		public String AxisY { get; set; }
		public double SymbolStrokeThickness { get; set; }
		public Color? SymbolStroke { get; set; }
		public double MarginLeft { get; set; }
		public double MarginRight { get; set; }
		public double ConnectionStrokeThickness { get; set; }

		/// <summary>
		/// The data array goes to the base and is also kept in YData as the same array, and
		/// Color.Chocolate is passed as the starting color.
		/// </summary>
		public GraphSeries(string description, string axisUnit, TGraphStyle graphStyle, double[] dataList) : 
			base(description, axisUnit, dataList, graphStyle, Color.Chocolate)
		{
			YData = dataList;
			Opacity = 1;
			AxisX = "";
			AxisY = "";
			SymbolStrokeThickness = 0;
			SymbolStroke = null;
			MarginLeft = 0;
			MarginRight = 0;
			ConnectionStrokeThickness = 2;
		}
		protected override void Assign(TSerie SourceSerie)
		{
			base.Assign(SourceSerie);
			// Source is expected to be a GraphSeries; with another TSerie type the as cast gives
			// null and the next read throws.
			GraphSeries source = SourceSerie as GraphSeries;
			Opacity = source.Opacity;
			// YData gets a fresh array copy when set, so the two series do not share values.
			YData = source.YData == null ? null : (double[])source.YData.Clone();
			AxisX = source.AxisX;
			AxisY = source.AxisY;
			SymbolStrokeThickness = source.SymbolStrokeThickness;
			SymbolStroke = source.SymbolStroke;
			MarginRight = source.MarginRight;
			MarginLeft = source.MarginLeft;
			ConnectionStrokeThickness = source.ConnectionStrokeThickness;
		}
	}//end class

	public class GraphSeriesBubble : GraphSeries
	{
		public double[] BubbleSizeData { get; set; }

		public GraphSeriesBubble(string description, string axisUnit, double[] dataList, double[] bubbleSize) : 
			base (description, axisUnit, TGraphStyle.Bubble, dataList)
		{
			BubbleSizeData = bubbleSize;
		}
		protected override void Assign(TSerie SourceSerie)
		{
			base.Assign(SourceSerie);
			// Bubble sizes are shared by reference with the source, unlike YData, so editing one
			// series' sizes changes the other's.
			BubbleSizeData = (SourceSerie as GraphSeriesBubble).BubbleSizeData;
		}
	}//end class
	
	public class GraphSeriesCandle : GraphSeries
	{
		public double[] XValues { get; set; }
		public double[] CandleHiData { get; set; }
		public double[] CandleLowData { get; set; }
		public double[] CandleOpenData { get; set; }
		public double[] CandleCloseData { get; set; }

		public GraphSeriesCandle(string description, string axisUnit, double[] xValues, double[] hi, double[] low, double[] open, double[] close) :
			base (description, axisUnit, TGraphStyle.LineCandle, null)
		{
			XValues = xValues;
			CandleHiData = hi;
			CandleLowData = low;
			CandleOpenData = open;
			CandleCloseData = close;
		}
		protected override void Assign(TSerie SourceSerie)
		{
			// Base Assign copies YData, keeping it null when the source YData is null, as the
			// constructor leaves it.
			base.Assign(SourceSerie);
			GraphSeriesCandle source = SourceSerie as GraphSeriesCandle;
			XValues = source.XValues;
			CandleHiData = source.CandleHiData;
			CandleLowData = source.CandleLowData;
			CandleOpenData = source.CandleOpenData;
			CandleCloseData = source.CandleCloseData;
		}
	}//end class

	public class GraphSeriesGantt : GraphSeries
	{
		public DateTime[] GanttHiData { get; set; }
		public DateTime[] GanttLowData { get; set; }

		public GraphSeriesGantt(string description, string axisUnit, DateTime[] low, DateTime[] hi) :
			base (description, axisUnit, TGraphStyle.Gantt, null)
		{
			GanttHiData = hi;
			GanttLowData = low;
		}
		protected override void Assign(TSerie SourceSerie)
		{
			base.Assign(SourceSerie);
			GraphSeriesGantt source = SourceSerie as GraphSeriesGantt;
			// Both date arrays are cloned rather than shared, so a null array in the source throws
			// NullReferenceException here.
			GanttHiData = (DateTime[])source.GanttHiData.Clone();
			GanttLowData = (DateTime[])source.GanttLowData.Clone();
		}
	}//end class
}//end namespace
