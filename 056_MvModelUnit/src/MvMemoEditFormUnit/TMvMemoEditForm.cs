using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace MvMemoEditFormUnit
{
    /// <summary>
    /// A dialog that shows a long text in a big memo to read or edit it; OK takes the edited text,
    /// Cancel leaves it.
    /// </summary>
    [TUnitName("MvMemoEditFormUnit")]
    public class TMvMemoEditForm : TForm
    {
        /// <summary>Class reference of TMvMemoEditForm.</summary>
        public class __nc95882dab095eb541ceb7056 : __na21253d601aa31a4612b438b
        {
            public static readonly __nc95882dab095eb541ceb7056 __nb235c1e93c71e7796b98d39c = new __nc95882dab095eb541ceb7056();

            public __nc95882dab095eb541ceb7056() { FInstanceTypeHandle = typeof(TMvMemoEditForm).TypeHandle; }
        }

        public TMemo Memo;
        public TButton OkBtn;
        public TButton CancelBtn;

        public TMvMemoEditForm(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Shows Text in the dialog, editable or read only. True when the user edited it and pressed
        /// OK; Text is then the edited text.
        /// </summary>
        [TMethod(4u)]
        public static bool CreateModal(__nc95882dab095eb541ceb7056 Self, bool Editable, ref string Text)
        {
            TMvMemoEditForm F = new TMvMemoEditForm(null);
            try
            {
                F.Memo.Text = Text;
                F.Memo.ReadOnly = !Editable;
                F.OkBtn.Visible = Editable;
                if (F.ShowModal() == TModalResult.mrOk && Editable)
                {
                    Text = F.Memo.Text;
                    return true;
                }
                return false;
            }
            finally
            {
                F.Free();
            }
        }

        public void OkBtnClick(object Sender)
        {
            ModalResult = TModalResult.mrOk;
        }

        public void CancelBtnClick(object Sender)
        {
            ModalResult = TModalResult.mrCancel;
        }
    }
}
