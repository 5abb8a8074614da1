// Stand-in for C1.WPF.C1Chart.ChartType of the C1 WPF chart assembly (vendor library, not served).

namespace C1.WPF.C1Chart
{
	/// <summary>
	/// Kind of chart the renderers draw.
	/// </summary>
	public enum ChartType
	{
		Column, ColumnStacked, ColumnStacked100pc, Column3D, Column3DStacked, Column3DStacked100pc,
		Bar, BarStacked, BarStacked100pc, Bar3D, Bar3DStacked, Bar3DStacked100pc,
		Line, LineSmoothed, LineStacked, LineStacked100pc,
		LineSymbols, LineSymbolsSmoothed, LineSymbolsStacked, LineSymbolsStacked100pc, Ribbon,
		Area, AreaSmoothed, AreaStacked, AreaStacked100pc,
		Area3D, Area3DSmoothed, Area3DStacked, Area3DStacked100pc,
		Pie, Pie3D, PieDoughnut, PieDoughnut3D, PieExploded, PieExploded3D, PieExplodedDoughnut, PieExplodedDoughnut3D,
		XYPlot, Bubble, Dot, HighLowOpenClose, Candle, Gantt,
		Step, StepArea, StepSymbols,
		Polygon, PolygonFilled, PolarLines, PolarLinesSymbols, Radar, RadarSymbols, RadarFilled
	}
}
