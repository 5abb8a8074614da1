namespace GraphUtilityTypesUnit
{
	/// <summary>
	/// Alignment of a title; the order is that of WPF's TextAlignment, which the chart casts it to.
	/// </summary>
	public enum TGraphAlignment { AlignLeft, AlignRight, AlignCenter, AlignJustify }
}
