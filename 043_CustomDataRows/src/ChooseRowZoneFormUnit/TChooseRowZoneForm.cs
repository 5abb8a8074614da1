using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using AccountRowManagerTypes;
using Borland.Delphi;
using Borland.Vcl;

namespace ChooseRowZoneFormUnit
{
    /// <summary>
    /// Asks where dropped rows go when the row dropped on offers more than one place: before it,
    /// under it or after it (the places not offered are disabled; the first offered is chosen).
    /// </summary>
    [TUnitName("ChooseRowZoneFormUnit")]
    public class TChooseRowZoneForm : TForm
    {
        /// <summary>The class reference of TChooseRowZoneForm.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class fr : __na21253d601aa31a4612b438b
        {
            public static readonly fr vn = new fr();

            public fr()
            {
                FInstanceTypeHandle = typeof(TChooseRowZoneForm).TypeHandle;
            }
        }

        public TRadioButton BeforeRadioButton;
        public TRadioButton AsChildRadioButton;
        public TRadioButton AfterRadioButton;
        public TButton OKButton;
        public TButton CancelButton;

        public TChooseRowZoneForm(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>Shows the places offered; true and the place chosen when the user takes one.</summary>
        public static bool ShowDialog(fr Self, TRowZones RowZones, out TRowZone Zone)
        {
            Zone = TRowZone.rzBefore;
            TChooseRowZoneForm Form = new TChooseRowZoneForm(null);
            try
            {
                TRadioButton[] Buttons = { Form.BeforeRadioButton, Form.AsChildRadioButton, Form.AfterRadioButton };
                bool Checked = false;
                for (int I = 0; I < Buttons.Length; I++)
                {
                    Buttons[I].Enabled = (RowZones & (TRowZones)(1 << I)) != 0;
                    Buttons[I].Checked = Buttons[I].Enabled && !Checked;
                    Checked = Checked || Buttons[I].Checked;
                }
                if (Form.ShowModal() != TModalResult.mrOk)
                    return false;
                for (int I = 0; I < Buttons.Length; I++)
                    if (Buttons[I].Checked)
                    {
                        Zone = (TRowZone)I;
                        return true;
                    }
                return false;
            }
            finally
            {
                Form.Free();
            }
        }
    }
}
