// Stand-in for C1.WPF.C1Chart.Lines of the C1 WPF chart assembly (vendor library, not served).

namespace C1.WPF.C1Chart
{
	/// <summary>
	/// Plot element that joins the points of a series with a line.
	/// </summary>
	public class Lines : PlotElement
	{
	}
}
