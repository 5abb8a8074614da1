// Stand-in for C1.WPF.C1Chart.Bar3D of the C1 WPF chart assembly (vendor library, not served).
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
	/// The default 3D bar: a box filling the bounds the renderer gave it.
	/// </summary>
	public class Bar3D : FrameworkElement3D
	{
		protected override GeometryModel3D CreateModel()
		{
			if (RenderContext == null || RenderContext.Bounds.IsEmpty)
				return null;
			Rect3D r = RenderContext.Bounds;
			var p = new Point3D[8];
			for (int i = 0; i < 8; i++)
				p[i] = new Point3D(r.X + ((i & 4) != 0 ? r.SizeX : 0), r.Y + ((i & 1) != 0 ? r.SizeY : 0), r.Z + ((i & 2) != 0 ? r.SizeZ : 0));
			MeshGeometry3D mesh = BlockMesh.CreateMeshInfo(new[] { p[0], p[1], p[3], p[2], p[4], p[5], p[7], p[6] }).CreateMesh();
			Material m = Material ?? new DiffuseMaterial(Fill ?? Brushes.Gray);
			return new GeometryModel3D(mesh, m) { BackMaterial = m };
		}
	}
}
