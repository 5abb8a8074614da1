using System.Runtime.InteropServices;
using Borland.Delphi;
using DelfTypesUnit;

namespace DelfAddressUnit
{
    /// <summary>
    /// The address of a value in a form: its path, and optionally one of its attributes.
    /// </summary>
    [TUnitName("DelfAddressUnit")]
    public interface IDelfAddress
    {
        TBinPathObj BinPath { get; }

        string AttributeName { get; }

        /// <summary>
        /// The address of the named attribute of this address's value, or null when MustExist is
        /// set and the value has no such attribute.
        /// </summary>
        IDelfAddress NewExtendWithAttribute([In] string AttributeName, bool MustExist);
    }

    [TUnitName("DelfAddressUnit")]
    public static class TDelfAddressFactory
    {
        /// <summary>
        /// An address on BinPath, or null when the path is missing and MustExist is set.
        /// </summary>
        public static IDelfAddress New(TBinPathObj BinPath, bool MustExist)
        {
            if (BinPath == null)
                return null;
            return new TDelfAddress(BinPath, "");
        }

        internal class TDelfAddress : IDelfAddress
        {
            readonly TBinPathObj FBinPath;
            readonly string FAttributeName;

            public TDelfAddress(TBinPathObj BinPath, string AttributeName)
            {
                FBinPath = BinPath;
                FAttributeName = AttributeName;
            }

            public TBinPathObj BinPath { get { return FBinPath; } }

            public string AttributeName { get { return FAttributeName; } }

            public IDelfAddress NewExtendWithAttribute(string AttributeName, bool MustExist)
            {
                if (MustExist && !DelfAttributesUnit.TDelfAttributes.HasAttribute(new TDelfAddress(FBinPath, AttributeName)))
                    return null;
                return new TDelfAddress(FBinPath, AttributeName);
            }
        }
    }
}
