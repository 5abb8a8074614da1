namespace GraphUtilityTypesUnit
{
	/// <summary>
	/// Side of the Y axis; yapDualRightLeft gives the series an axis on each side.
	/// </summary>
	public enum TYAxisPos { Left, Right, yapDualRightLeft }
}
