// Stand-in for TX Text Control's WPF TextControlDocument: the document area of the text control's template (part "TXPART_Document").
using System.Windows;

namespace TXTextControl.WPF
{
    public class TextControlDocument : FrameworkElement
    {
    }
}
