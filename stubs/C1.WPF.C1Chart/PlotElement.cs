// Stand-in for C1.WPF.C1Chart.PlotElement of the C1 WPF chart assembly (vendor library, not served).
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace C1.WPF.C1Chart
{
	/// <summary>
	/// Base of the shapes a series is drawn with (symbols, lines).
	/// </summary>
	public class PlotElement : Shape
	{
		protected override Geometry DefiningGeometry
		{
			get { return Geometry.Empty; }
		}

		/// <summary>
		/// The line that joins a point label to its point, when the label has one.
		/// </summary>
		internal static UIElement GetLabelLine(Visual label)
		{
			return null;
		}
	}
}
