using Cyvevia.Engines.Delf.Base;
using DelfAddressUnit;
using DelfTypesUnit;
using DelfType = Cyvevia.Engines.Delf.Base.Type;

namespace DelfInterfaceUnit
{
    public partial class TDelfInterface
    {
        /// <summary>
        /// The type of the values of the attribute at Address, as the Delphi side names it (an
        /// integer, boolean, float, currency, string, date, ssn or encoded attribute); an
        /// address that is no attribute reads as encoded.
        /// </summary>
        public TBinTypeTag GetMetaBinTypeTag(IDelfAddress Address)
        {
            Attr A = DelfAttributesUnit.TDelfAttributes.FindAttr(Address);
            if (A == null)
                return TBinTypeTag.TypetagEncoded;
            switch (A.type.TypeNo)
            {
                case DelfType.TYPE_ONEWAY:
                case DelfType.TYPE_HIDDEN:
                case DelfType.TYPE_SEPARATOR:
                case DelfType.TYPE_INT:
                    return TBinTypeTag.TypetagInteger;
                case DelfType.TYPE_BOOL:
                    return TBinTypeTag.TypetagBoolean;
                case DelfType.TYPE_DOUBLE:
                case DelfType.TYPE_PERCENT:
                case DelfType.TYPE_CHECKBOX:
                    return TBinTypeTag.TypetagFloat;
                case DelfType.TYPE_CURRENCY:
                    return TBinTypeTag.TypetagCurrency;
                case DelfType.TYPE_STRING:
                    return TBinTypeTag.TypetagString;
                case DelfType.TYPE_DATE:
                    return TBinTypeTag.TypetagDate;
                case DelfType.TYPE_SSN:
                    return TBinTypeTag.TypetagSsn;
                default:
                    return TBinTypeTag.TypetagEncoded;
            }
        }
    }
}
