// Stand-in for TX Text Control's WPF StatusBar: a plain control the text control is linked to; it draws nothing.
using System.Windows.Controls;

namespace TXTextControl.WPF
{
    public class StatusBar : Control
    {
    }
}
