namespace GraphComponentAssembly
{
	/// <summary>
	/// Conversions between the graph data's System.Drawing values and WPF's.
	/// </summary>
	public static class GraphUtils
	{
		public static System.Windows.Media.Color ColorToColor(System.Drawing.Color color)
		{
			return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
		}
	}
}
