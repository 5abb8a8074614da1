namespace GraphUtilityTypesUnit
{
	/// <summary>
	/// Side of the chart the legend is docked to.
	/// </summary>
	public enum TLegendPos { Right, Left, Top, Bottom }
}
