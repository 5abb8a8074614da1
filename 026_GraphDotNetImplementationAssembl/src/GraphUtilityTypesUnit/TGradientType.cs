namespace GraphUtilityTypesUnit
{
	/// <summary>
	/// Fill of the graph background between its two colours.
	/// </summary>
	public enum TGradientType { NONE, HORIZONTAL, VERTICAL, BIAS, GLOBAL, HORCENTER, HORHATCH, HORPATH, TEXTURE }
}
