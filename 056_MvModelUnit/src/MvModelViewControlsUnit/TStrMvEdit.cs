using System.ComponentModel;
using Borland.Delphi;
using MvModelUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// An edit box bound to a string model (TStrMd). OnConvertMdTextToUiText and
    /// OnConvertUiTextToMdText, when set, turn the model's text into the shown text and back.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TStrMvEdit : TBaseMvEdit
    {
        public TConvertMdTextToUiTextEvent OnConvertMdTextToUiText;
        public TConvertUiTextToMdTextEvent OnConvertUiTextToMdText;

        public TStrMvEdit(Component AOwner) : base(AOwner)
        {
        }

        protected internal override void GetValueFromModel()
        {
            TStrMd m = GetModel() as TStrMd;
            string v = m != null ? m.Value : "";
            if (m != null && OnConvertMdTextToUiText != null)
                v = OnConvertMdTextToUiText(v);
            Text = v;
        }

        protected internal override void SetValueToModel()
        {
            TMd m = GetModel();
            if (m is TStrMd)
                (m as TStrMd).Value = OnConvertUiTextToMdText != null ? OnConvertUiTextToMdText(Text) : Text;
            else if (m != null)
                WrongModelType();
        }
    }
}
