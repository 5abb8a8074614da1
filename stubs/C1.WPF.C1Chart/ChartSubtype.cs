// Stand-in for C1.WPF.C1Chart.ChartSubtype of the C1 WPF chart assembly (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	/// <summary>
	/// One chart type by name; applying it gives the chart the renderer for that type.
	/// </summary>
	public class ChartSubtype
	{
		private readonly ChartType _type;

		internal ChartSubtype(ChartType type)
		{
			_type = type;
		}

		public string Name
		{
			get { return _type.ToString(); }
		}

		public void Apply(C1Chart chart)
		{
			if (chart.Data == null)
				return;
			string name = Name;
			bool stacked = name.Contains("Stacked");
			bool stacked100 = name.Contains("100pc");
			if (name.StartsWith("Pie") && name.EndsWith("3D"))
			{
				chart.Data.Renderer = new PieRenderer3D
				{
					InnerRadius = name.Contains("Doughnut") ? 0.5 : 0,
					Offset = name.Contains("Exploded") ? 0.1 : 0
				};
			}
			else if (name.Contains("3D") || _type == ChartType.Ribbon)
			{
				chart.Data.Renderer = new Renderer3D { Inverted = name.StartsWith("Bar"), IsStacked = stacked, IsStacked100 = stacked100 };
			}
			else
			{
				chart.Data.Renderer = new Renderer2D { Inverted = name.StartsWith("Bar"), IsStacked = stacked, IsStacked100 = stacked100 };
			}
		}
	}
}
