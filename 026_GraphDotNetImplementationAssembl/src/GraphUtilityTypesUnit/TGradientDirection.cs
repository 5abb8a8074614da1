namespace GraphUtilityTypesUnit
{
	/// <summary>
	/// Direction of a title's colour gradient: HOR left to right, VER top to bottom.
	/// </summary>
	public enum TGradientDirection { HOR, VER }
}
