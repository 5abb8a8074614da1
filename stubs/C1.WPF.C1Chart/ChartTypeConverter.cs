// Stand-in for C1.WPF.C1Chart.ChartTypeConverter of the C1 WPF chart assembly (vendor library, not served).
using System.ComponentModel;

namespace C1.WPF.C1Chart
{
	public class ChartTypeConverter : EnumConverter
	{
		public ChartTypeConverter() : base(typeof(ChartType))
		{
		}
	}
}
