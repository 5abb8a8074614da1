namespace GraphUtilityTypesUnit
{
	/// <summary>
	/// Palette the chart colours its series with; PELTAVEL_GRAPH_SET is the program's own.
	/// </summary>
	public enum TColorSet
	{
		PELTAVEL_GRAPH_SET,
		Default, Standard, Office, GrayScale, Apex, Aspect, Civic, Concourse, Equity, Flow, Foundry,
		Median, Metro, Module, Opulent, Oriel, Origin, Paper, Solstice, Technic, Trek, Urban, Verve
	}
}
