/*
 * Event data carrying one FrameworkElement3D, set at construction and exposed read-only through
 * Object.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	internal class Object3DEventArgs : EventArgs
	{
		private FrameworkElement3D _obj;
		public Object3DEventArgs(FrameworkElement3D obj)
		{
			_obj = obj;
		}

		public FrameworkElement3D Object
		{
			get { return _obj; }
		}
	}
}
