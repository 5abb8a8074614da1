namespace GraphUtilityTypesUnit
{
	/// <summary>
	/// Kind of chart, for the whole graph and for each series.
	/// </summary>
	public enum TGraphStyle
	{
		Bar, BarBehind, BarStacked, BarStacked100pc,
		Line, LineSmoothed, LineStacked, LineStacked100pc,
		LineSymbols, LineSymbolsSmoothed, LineSymbolsStacked, LineSymbolsStacked100pc,
		LineBar, LineCandlestick, LineHistogram,
		Area, AreaSmoothed, AreaStacked, AreaStacked100pc,
		Row, RowStacked, RowStacked100pc,
		Pie, PieExploded, HalfPie, Donut, DonutExploded, HalfDonut,
		Bubble, Candlestick, CandlestickBar, Gantt, Histogram, Scatter, Dot,
		Spider, HalfSpider, Radar, RadarSymbols, RadarFilled,
		Polygon, PolygonFilled, PolarLines, PolarLinesSymbols,
		Step, StepArea, StepSymbols,
		// The candle series' name: which style it means (Candlestick or LineCandlestick) is not shown for certain.
		LineCandle = Candlestick
	}
}
