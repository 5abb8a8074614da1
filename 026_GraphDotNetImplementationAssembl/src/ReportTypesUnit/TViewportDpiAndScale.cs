namespace ReportTypesUnit
{
	/// <summary>
	/// The resolution, zoom (percent) and window/viewport extents of the canvas a report item is
	/// drawn on. It sits beside the graph carrier, which caches the image rendered for one such scale.
	/// </summary>
	public struct TViewportDpiAndScale
	{
		public int DPI;
		public double Scale;
		public TViewPortType ViewPortType;
		public int ViewPortX;
		public int ViewPortY;
		public int WndX;
		public int WndY;

		public bool IsEqual(TViewportDpiAndScale Other)
		{
			return DPI == Other.DPI && Scale == Other.Scale && ViewPortType == Other.ViewPortType
				&& ViewPortX == Other.ViewPortX && ViewPortY == Other.ViewPortY
				&& WndX == Other.WndX && WndY == Other.WndY;
		}
	}
}
