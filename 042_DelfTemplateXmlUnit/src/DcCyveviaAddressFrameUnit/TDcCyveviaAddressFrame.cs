using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using AddressFrameInterfaceUnit;
using CyveviaAddressInterfaceUnit;
using DcCyveviaAddressUnit;

namespace DcCyveviaAddressFrameUnit
{
    /// <summary>
    /// Edits a form field address (TDcCyveviaAddress): form, instance (empty: the first one), page,
    /// field with its attribute and row (empty: no row), or an attribute of the page (form when the
    /// page is empty) instead of a field. Address gives a new address from what the frame shows.
    /// </summary>
    [TUnitName("DcCyveviaAddressFrameUnit")]
    public class TDcCyveviaAddressFrame : TFrame, IAddressFrame
    {
        public TEdit FormEdit;
        public TEdit InstanceEdit;
        public TEdit PageEdit;
        public TEdit FieldEdit;
        public TEdit FieldAttributeEdit;
        public TEdit RowEdit;
        public TEdit AttributeEdit;

        /// <summary>Shows Address; without CanEditInstance the instance is left to whoever uses the address.</summary>
        public void Init(ICyveviaAddress Address, bool CanEditInstance)
        {
            TDcCyveviaAddress A = (TDcCyveviaAddress)Address.GetAsObject();
            FormEdit.Text = A.Form;
            InstanceEdit.Text = A.InstanceStatus == TDcInstanceStatus.dcisUseInstance ? A.Instance.ToString() : "";
            InstanceEdit.Enabled = CanEditInstance;
            PageEdit.Text = A.Page >= 1 ? A.Page.ToString() : "";
            bool IsAttribute = A.ValueStatus == TDcValueStatus.dcvsAttribute;
            AttributeEdit.Text = IsAttribute ? A.Attribute : "";
            FieldEdit.Text = !IsAttribute && A.Field >= 0 ? A.Field.ToString() : "";
            FieldAttributeEdit.Text = IsAttribute ? "" : A.FieldAttribute;
            RowEdit.Text = !IsAttribute && A.RowStatus == TDcRowStatus.dcrsUseRow ? A.Row.ToString() : "";
        }

        public ICyveviaAddress Address
        {
            get
            {
                TDcCyveviaAddress A = new TDcCyveviaAddress();
                A.Form = FormEdit.Text.Trim();
                if (InstanceEdit.Text.Trim() != "")
                {
                    A.InstanceStatus = TDcInstanceStatus.dcisUseInstance;
                    A.Instance = SysUtils.StrToInt(InstanceEdit.Text.Trim());
                }
                if (PageEdit.Text.Trim() != "")
                    A.Page = SysUtils.StrToInt(PageEdit.Text.Trim());
                if (AttributeEdit.Text.Trim() != "")
                {
                    A.ValueStatus = TDcValueStatus.dcvsAttribute;
                    A.Attribute = AttributeEdit.Text.Trim();
                    return A;
                }
                if (FieldEdit.Text.Trim() != "")
                    A.Field = SysUtils.StrToInt(FieldEdit.Text.Trim());
                A.FieldAttribute = FieldAttributeEdit.Text.Trim();
                if (RowEdit.Text.Trim() != "")
                {
                    A.RowStatus = TDcRowStatus.dcrsUseRow;
                    A.Row = SysUtils.StrToInt(RowEdit.Text.Trim());
                }
                return A;
            }
        }

        static TDcCyveviaAddressFrame()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.DcCyveviaAddressFrameUnit).TypeHandle);
        }

        public TDcCyveviaAddressFrame(Component AOwner)
            : base(AOwner)
        {
        }
    }
}
