// Stand-in for C1.WPF.C1Chart.ThemeSerializer of the C1 WPF chart assembly (vendor library, not served).
using System.Windows.Markup;

namespace C1.WPF.C1Chart
{
	public class ThemeSerializer : ValueSerializer
	{
	}
}
