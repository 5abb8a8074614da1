// Stand-in for C1.WPF.C1Chart.ActionCollection of the C1 WPF chart assembly (vendor library, not served).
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
	/// The chart's mouse actions (translate, zoom, rotate). The stand-in holds the collection but
	/// carries out no action.
	/// </summary>
	public class ActionCollection : ObservableCollection<object>
	{
		private readonly C1Chart _chart;

		public ActionCollection(C1Chart chart)
		{
			_chart = chart;
			UpdateDelay = 40;
		}

		public double UpdateDelay { get; set; }

		internal void OnMouseDown(MouseButtonEventArgs e)
		{
		}

		internal void OnMouseUp(MouseButtonEventArgs e)
		{
		}

		internal void OnMouseMove(MouseEventArgs e)
		{
		}

		internal void OnMouseWheel(MouseWheelEventArgs e)
		{
		}

		internal object GetRotate3DAction()
		{
			return null;
		}
	}
}
