// Stand-in for C1.WPF.C1Chart.Plane of the C1 WPF chart assembly (vendor library, not served).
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
	/// A flat quadrilateral of the 3D view (back wall, floor, axis plane).
	/// </summary>
	internal class Plane
	{
		public Plane(Point3D p0, Point3D p1, Point3D p2, Point3D p3, Material material)
		{
			P0 = p0;
			P1 = p1;
			P2 = p2;
			P3 = p3;
			var mesh = new MeshGeometry3D();
			mesh.Positions = new Point3DCollection { p0, p1, p2, p3 };
			mesh.TriangleIndices = new Int32Collection { 0, 1, 2, 0, 2, 3 };
			mesh.TextureCoordinates = new PointCollection { new Point(0, 0), new Point(1, 0), new Point(1, 1), new Point(0, 1) };
			Model = new GeometryModel3D(mesh, material);
			ModelGroup = new Model3DGroup();
			ModelGroup.Children.Add(Model);
		}

		public Point3D P0 { get; private set; }
		public Point3D P1 { get; private set; }
		public Point3D P2 { get; private set; }
		public Point3D P3 { get; private set; }
		public GeometryModel3D Model { get; private set; }
		public Model3DGroup ModelGroup { get; private set; }

		public Material BackMaterial
		{
			get { return Model.BackMaterial; }
			set { Model.BackMaterial = value; }
		}
	}
}
