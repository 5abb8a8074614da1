/*
 * Code-behind for a user control that only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.Controls
{
	public partial class NavigationImageTypeControl : UserControl
	{
		public NavigationImageTypeControl()
		{
			InitializeComponent();
		}
	}
}
