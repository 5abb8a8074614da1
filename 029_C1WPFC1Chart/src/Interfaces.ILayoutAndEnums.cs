/*
 * Declares an internal layout-update contract and internal enums naming interaction actions, axis
 * view kinds and 3D bar shapes.
 */
using System.Windows;
using System.Windows.Media.Effects;

namespace C1.WPF.C1Chart
{
	internal interface ILayout
	{
		void UpdateLayout();
	}

	internal enum ActionType
	{
		None,
		Translate,
		Zoom,
		Scale,
		Rotate3D,
		Pinch
	}

	internal enum AxisView
	{
		None,
		Cartseian,
		Cartseian3D
	}

	internal enum BarAppearance
	{
		Bar, 
		Box, 
		Cylinder,
		Cone,
		Prism,
		Pyramid
	}
}
