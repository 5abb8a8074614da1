/*
 * Gives a user field a fixed address string. The field fills new field data with a CA-kind XML
 * address that wraps that string. It claims existing data only when that data holds the same
 * address, so the default data it writes always passes its own HandlesData check.
 */
using Borland.Delphi;
using NaCyveviaAddressUnit;
using NjXMLAddressManagerUnit;
using System;
using System.Runtime.InteropServices;

namespace UserFieldUnit
{
    [TUnitName("UserFieldUnit")]
    public class TNaFieldItem : TUserField
    {
        internal string FNaAddress;

        /// <summary>
        /// The stored aNaAddress is both the default written into new data and the key for
        /// matching.
        /// </summary>
        public TNaFieldItem([In] String aDescription, [In] String aLongDescription, [In] String aNaAddress)
            : base(aDescription, aLongDescription)
        {
            FNaAddress = aNaAddress;
        }

        public override void GetDefaultData(TUserFieldData aFieldData)
        {
            base.GetDefaultData(aFieldData);
            aFieldData.Address = new NjXMLAddressManagerUnit.TXMLAddress("");
            aFieldData.Address.Kind = TXMLAddressKind.akCA;
            aFieldData.Address.CaAddress = new NaCyveviaAddressUnit.TNaCyveviaAddress(FNaAddress);
        }

        public override Boolean HandlesData(TUserFieldData aFieldData)
        {
            Boolean Result;
            // The && chain stops at the first null or mismatch before anything is cast. The
            // comparison is ordinal and case-sensitive, and null counts as empty, so a null
            // FNaAddress matches a stored "".
            Result = (aFieldData.Address != null) && (aFieldData.Address.Kind == TXMLAddressKind.akCA) && ((Object)aFieldData.Address.CaAddress != null) && (aFieldData.Address.CaAddress.GetAsObject() is TNaCyveviaAddress) && (String.CompareOrdinal(((TNaCyveviaAddress)aFieldData.Address.CaAddress.GetAsObject()).Address ?? String.Empty, FNaAddress ?? String.Empty) == 0);
            return Result;
        }
    }
}
