// Stand-in for DevExpress.Garsator.Core.DXWindow (DevExpress is not served): a plain WPF window.
using System.Windows;

namespace DevExpress.Garsator.Core
{
    public class DXWindow : Window
    {
    }
}
