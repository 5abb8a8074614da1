// Stand-in for C1.WPF.C1Chart.Dirs of the C1 WPF chart assembly (vendor library, not served).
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
	/// Axis directions of the 3D view.
	/// </summary>
	internal static class Dirs
	{
		public static readonly Vector3D Front = new Vector3D(0, 0, 1);
		public static readonly Vector3D Left = new Vector3D(-1, 0, 0);
		public static readonly Vector3D Up = new Vector3D(0, 1, 0);
	}
}
