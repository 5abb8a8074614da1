// Stand-in for C1.WPF.C1Chart.Pie3D of the C1 WPF chart assembly (vendor library, not served).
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
	/// The default 3D pie slice, built from the slice geometry of its render context.
	/// </summary>
	public class Pie3D : FrameworkElement3D
	{
		protected override GeometryModel3D CreateModel()
		{
			var prc = RenderContext as PieRenderContext;
			if (prc == null || prc.PieInfo == null)
				return null;
			Material m = Material ?? new DiffuseMaterial(Fill ?? Brushes.Gray);
			return new GeometryModel3D(PieMesh.CreateMesh(prc.PieInfo), m) { BackMaterial = m };
		}
	}
}
