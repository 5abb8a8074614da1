// Stand-in for C1.WPF.C1Chart.PlotStyle of the C1 WPF chart assembly (vendor library, not served).

namespace C1.WPF.C1Chart
{
	public enum PlotStyle { Bar, Point }
}
