/*
 * Fills a table of value type names, then makes sure the listed units' static initializers have
 * run, in order, before calling an empty hook. It also declares a byte-sized enum of value types.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
namespace iXbrlDataUnit.Units
{
    /*internal*/ public sealed class iXbrlDataUnit
    {
        /// <summary>
        /// Holds five names in the same order as the five TXbrlValueType members, so a member's
        /// numeric value indexes its entry; for example, xvtNumeric (1) gives "numeric".
        /// </summary>
        internal static readonly string[] cValueTypeArr;
        static iXbrlDataUnit()
        {
            // Returns at once, because this type's own initialization is already in progress.
            RuntimeHelpers.RunClassConstructor(typeof(iXbrlDataUnit).TypeHandle);
            cValueTypeArr = new string[] { "undefined", "numeric", "string", "data", "bool" };
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XbrlPackageTypes.Units.XbrlPackageTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XbrlUtilsUnit.Units.XbrlUtilsUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            ne();
        }
        /// <summary>
        /// Empty; calling it only ensures that this class has been initialized.
        /// </summary>
        public static void ne()
        {
        }
    }
}
namespace iXbrlDataUnit
{
    public enum TXbrlValueType : byte
    {
        xvtUndefined,
        xvtNumeric,
        xvtString,
        xvtDate,
        xvtBool
    }
}
