// Stand-in for Borland.Vcl's TButton: a push button on a form (its caption; no user clicks it here).
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TButton : TWinControl
    {
        /// <summary>The button Enter presses (Default) and the one Esc presses (Cancel).</summary>
        public bool Default, Cancel;

        public TButton(Component AOwner) : base(AOwner) { }
    }
}
