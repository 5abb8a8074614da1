// Stand-in for C1.WPF.C1Chart.SeriesDisplay of the C1 WPF chart assembly (vendor library, not served).

namespace C1.WPF.C1Chart
{
	/// <summary>
	/// How a series shows; HideLegend keeps it out of the legend.
	/// </summary>
	public enum SeriesDisplay { Default = 0, HideLegend = 2 }
}
