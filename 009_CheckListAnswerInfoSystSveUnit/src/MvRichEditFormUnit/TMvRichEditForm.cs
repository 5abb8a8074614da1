using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace MvRichEditFormUnit
{
    /// <summary>Shows a rich edit's text in a form of its own, larger, to be read (it changes nothing).</summary>
    [TUnitName("MvRichEditFormUnit")]
    public class TMvRichEditForm : TForm
    {
        /// <summary>The class reference of TMvRichEditForm.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class ji : __na21253d601aa31a4612b438b
        {
            public static readonly ji bss = new ji();

            public ji()
            {
                FInstanceTypeHandle = typeof(TMvRichEditForm).TypeHandle;
            }
        }

        public TRichEdit RichEdit;
        public TButton CloseButton;

        public TMvRichEditForm(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>Shows the text of aRichEdit (read only) until the user closes the form.</summary>
        public static void CreateModal(ji Self, TRichEdit aRichEdit)
        {
            TMvRichEditForm Form = new TMvRichEditForm(null);
            try
            {
                Form.RichEdit.Text = aRichEdit.Text;
                Form.RichEdit.ReadOnly = true;
                Form.ShowModal();
            }
            finally
            {
                Form.Free();
            }
        }
    }
}
