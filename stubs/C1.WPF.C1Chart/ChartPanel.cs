// Stand-in for C1.WPF.C1Chart.ChartPanel of the C1 WPF chart assembly (vendor library, not served).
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
	/// Layer of a chart that holds positioned objects (markers, labels).
	/// </summary>
	public class ChartPanel : Canvas
	{
		internal UIElementCollection BaseChildren
		{
			get { return base.Children; }
		}

		/// <summary>
		/// Mouse tracking of an object; the stand-in tracks nothing.
		/// </summary>
		internal void AttachEvents(ChartPanelObject obj, ChartPanelAction action)
		{
		}

		internal void DetachEvents(ChartPanelObject obj, ChartPanelAction action)
		{
		}
	}
}
