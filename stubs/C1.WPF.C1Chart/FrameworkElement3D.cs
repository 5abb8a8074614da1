// Stand-in for C1.WPF.C1Chart.FrameworkElement3D of the C1 WPF chart assembly (vendor library, not served).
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
	/// A 3D plot element: a model built from a shape or by a subclass, with the data point it shows.
	/// </summary>
	public class FrameworkElement3D : FrameworkElement, IPlotElement
	{
		private readonly IGeometry3D _shape;
		private GeometryModel3D _model;
		protected Point3D _center = new Point3D(double.NaN, double.NaN, double.NaN);

		public FrameworkElement3D()
		{
			DataIndex = -1;
		}

		public FrameworkElement3D(IGeometry3D shape) : this()
		{
			_shape = shape;
		}

		public event EventHandler PlotElementLoaded;

		public Material Material { get; set; }
		public Brush Fill { get; set; }
		public int DataIndex { get; set; }
		public DataPoint DataPoint { get; set; }
		public IDataSeriesInfo DataSeries { get; set; }
		public Visual Label { get; set; }
		internal bool IsMouseOverInternal { get; set; }
		internal ITransformMesh TransformMesh { get; set; }
		internal RenderContext RenderContext { get; private set; }

		public GeometryModel3D Model
		{
			get
			{
				if (_model == null)
				{
					_model = CreateModel();
					var mesh = _model == null ? null : _model.Geometry as MeshGeometry3D;
					if (mesh != null && TransformMesh != null && !mesh.IsFrozen)
						TransformMesh.TransformMesh(mesh);
				}
				return _model;
			}
		}

		public Point3D LabelCenter
		{
			get
			{
				if (!double.IsNaN(_center.X))
					return _center;
				Rect3D b = Model == null ? Rect3D.Empty : Model.Bounds;
				return b.IsEmpty ? new Point3D() : new Point3D(b.X + 0.5 * b.SizeX, b.Y + 0.5 * b.SizeY, b.Z + 0.5 * b.SizeZ);
			}
		}

		protected virtual GeometryModel3D CreateModel()
		{
			Geometry3D g = _shape == null ? null : _shape.Geometry;
			if (g == null)
				return null;
			Material m = Material ?? new DiffuseMaterial(Fill ?? Brushes.Gray);
			return new GeometryModel3D(g, m) { BackMaterial = m };
		}

		protected virtual Transform3D TransformCenter(double sx, double sy, double sz)
		{
			Point3D c = LabelCenter;
			return new ScaleTransform3D(sx, sy, sz, c.X, c.Y, c.Z);
		}

		protected virtual Transform3D TransformCenterBack(double sx, double sy, double sz)
		{
			Point3D c = LabelCenter;
			return new ScaleTransform3D(1 / sx, 1 / sy, 1 / sz, c.X, c.Y, c.Z);
		}

		/// <summary>
		/// Takes the colour of the style the chart gave this element.
		/// </summary>
		internal void SetShape(ShapeStyle style)
		{
			if (style == null)
				return;
			Fill = style.Fill;
			if (Material == null && style.Fill != null)
				Material = new DiffuseMaterial(style.Fill);
		}

		internal void FirePlotElementLoaded(object sender, RoutedEventArgs e)
		{
			var handler = PlotElementLoaded;
			if (handler != null)
				handler(sender, e);
		}

		void IPlotElement.Render(RenderContext rc)
		{
			RenderContext = rc;
			_model = null;
			var sr = _shape as ISupportRender;
			if (sr != null)
				sr.Render(rc);
		}
	}
}
