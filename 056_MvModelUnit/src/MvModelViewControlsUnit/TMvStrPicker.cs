using System.ComponentModel;
using Borland.Delphi;
using MvModelUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// A string model edit with a pick button (ButtonWidth wide): pressing it writes the typed text,
    /// hands the string model to OnBtnClick (which picks a value into it) and shows the model again.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TMvStrPicker : TStrMvEdit
    {
        public int ButtonWidth = Units.MvModelViewControlsUnit.MvStrPickerButtonDefaultWidth;
        public TMvStrPickerBtnClick OnBtnClick;

        public TMvStrPicker(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>The pick button was pressed.</summary>
        public virtual void BtnClick()
        {
            StopEditing();
            TStrMd m = GetModel() as TStrMd;
            if (m != null && OnBtnClick != null)
            {
                OnBtnClick(this, m);
                GetValueFromModel();
            }
        }
    }
}
