using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using CyveviaAddressInterfaceUnit;
using NaCyveviaAddressUnit;
using NjXMLAddressManagerUnit;

namespace FieldSettingFrameUnit
{
    /// <summary>
    /// Edits the field an address points at: the field's name (a named value of the customer's file, which the address
    /// then points at) or, while unchanged, the address the frame was given. The address's kind stays as given; with
    /// SetUseOnlyCA only Cyvevia addresses are offered (the frame's only kind here).
    /// </summary>
    [TUnitName("FieldSettingFrameUnit")]
    public class TFieldSettingFrame : TFrame
    {
        public TLabel AddressLabel;
        public TEdit AddressEdit;
        internal TXMLAddressKind FKind;
        internal ICyveviaAddress FCaAddress;
        internal string FShownText = "";
        internal bool FUseOnlyCA;

        public TFieldSettingFrame(Component AOwner) : base(AOwner)
        {
        }

        public void SetUseOnlyCA(bool aUseOnlyCA)
        {
            FUseOnlyCA = aUseOnlyCA;
        }

        /// <summary>Shows the address (the frame keeps a copy of its Cyvevia address).</summary>
        public void InitFrame(TXMLAddress aAddress)
        {
            FKind = aAddress.Kind;
            FCaAddress = aAddress.CaAddress == null ? null : aAddress.CaAddress.Duplicate();
            TNaCyveviaAddress Named = FCaAddress as TNaCyveviaAddress;
            FShownText = Named != null ? Named.Address : FCaAddress != null ? FCaAddress.GetAsDebugString() : "";
            AddressEdit.Text = FShownText;
        }

        /// <summary>The address edited, into aAddress (a new one when it is nil).</summary>
        public void GetData(ref TXMLAddress aAddress)
        {
            if (aAddress == null)
                aAddress = new TXMLAddress();
            aAddress.Kind = FKind;
            aAddress.CaAddress = AddressEdit.Text == FShownText && FCaAddress != null ? FCaAddress.Duplicate() : new TNaCyveviaAddress(AddressEdit.Text);
        }
    }
}

namespace FieldSettingFrameUnit.Units
{
    [TUnitName("FieldSettingFrameUnit")]
    public sealed class FieldSettingFrameUnit
    {
    }
}
