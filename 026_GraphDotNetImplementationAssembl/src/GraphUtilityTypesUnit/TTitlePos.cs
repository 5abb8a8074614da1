namespace GraphUtilityTypesUnit
{
	/// <summary>
	/// Where a title stands: In above the chart, Out below it.
	/// </summary>
	public enum TTitlePos
	{
		In, Out, TitleNone
	}
}
