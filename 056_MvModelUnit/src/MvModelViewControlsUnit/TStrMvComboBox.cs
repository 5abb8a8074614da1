using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using MvModelUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// A combo box bound to a string model (TStrMd). In the list styles the item equal to the
    /// model's text (case ignored) is chosen; in csDropDown the text is shown as it is.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TStrMvComboBox : TBaseMvComboBox
    {
        public TStrMvComboBox(Component AOwner) : base(AOwner)
        {
        }

        protected internal override void GetValueFromModel()
        {
            TStrMd m = GetModel() as TStrMd;
            string v = m != null ? m.Value : "";
            if (Style != TComboBoxStyle.csDropDown)
            {
                for (int j = 0; j < Items.Count; j++)
                    if (SysUtils.AnsiSameText(v, Items[j]))
                    {
                        ItemIndex = j;
                        return;
                    }
            }
            Text = v;
        }

        protected internal override void SetValueToModel()
        {
            TMd m = GetModel();
            if (m is TStrMd)
                (m as TStrMd).Value = Text;
            else if (m != null)
                WrongModelType();
        }

        protected internal override void DoExit()
        {
            base.DoExit();
            StopEditing();
        }

    }
}
