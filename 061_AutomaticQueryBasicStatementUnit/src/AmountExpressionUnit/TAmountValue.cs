using System;
using Borland.Delphi;

namespace AmountExpressionUnit
{
    /// <summary>A field of the document that holds an amount, with its caption.</summary>
    [TUnitName("AmountExpressionUnit")]
    public class TAmountAddress
    {
        public string Caption { get; set; } = "";
        public CyveviaAddressInterfaceUnit.ICyveviaAddress Address { get; set; }
    }

    /// <summary>
    /// An amount a query compares with: none (IsNothing), a given amount, or the amount a field of the document holds
    /// (AmmountAddress).
    /// </summary>
    [TUnitName("AmountExpressionUnit")]
    public class TAmountValue
    {
        public bool IsNothing { get; set; } = true;
        public Currency Amount { get; set; }
        public TAmountAddress AmmountAddress { get; set; }

        public bool IsField()
        {
            return AmmountAddress != null;
        }

        /// <summary>The amount the query uses: the field's value as the data provider reads it (0 when it holds none), else the amount.</summary>
        public Currency AmmountToUseInQuestion(DataProviderInterfaceUnit.IDataProvider DataProvider)
        {
            if (!IsField())
                return Amount;
            object Value = DataProvider.GetValue(AmmountAddress.Address);
            return Value == null ? (Currency)0m : (Currency)Convert.ToDecimal(Value);
        }
    }
}
