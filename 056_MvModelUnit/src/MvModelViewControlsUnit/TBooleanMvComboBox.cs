using System.ComponentModel;
using Borland.Delphi;
using MvModelUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// A combo box bound to a boolean model (TBoolMd): its first item stands for false, its second
    /// for true. Choosing an item writes the model.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TBooleanMvComboBox : TBaseMvComboBox
    {
        public TBooleanMvComboBox(Component AOwner) : base(AOwner)
        {
            Style = Borland.Vcl.TComboBoxStyle.csDropDownList;
        }

        protected internal override void GetValueFromModel()
        {
            TBoolMd m = GetModel() as TBoolMd;
            int i = m == null || !m.Defined ? -1 : (m.Value ? 1 : 0);
            ItemIndex = i < Items.Count ? i : -1;
        }

        protected internal override void SetValueToModel()
        {
            TMd m = GetModel();
            if (m is TBoolMd)
            {
                if (ItemIndex >= 0)
                {
                    (m as TBoolMd).Value = ItemIndex == 1;
                    (m as TBoolMd).Defined = true;
                }
            }
            else if (m != null)
                WrongModelType();
        }

        public override void Click()
        {
            base.Click();
            SetValueToModel();
        }
    }
}
