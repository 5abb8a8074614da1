/*
 * Makes sure that the static initializers of the runtime and project units listed below have run,
 * in a fixed order, when this unit is first used, and then calls an empty hook. It also declares a
 * callback type that receives one database item plus data supplied by the caller.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
namespace XbrlDatabaseUnit.Units
{
    /*internal*/ public sealed class XbrlDatabaseUnit
    {
        static XbrlDatabaseUnit()
        {
            // This call targets the type whose static constructor is already running on this
            // thread, so it returns at once without running it again.
            RuntimeHelpers.RunClassConstructor(typeof(XbrlDatabaseUnit).TypeHandle);
            // Each call below runs the named unit's static constructor only if it has not run yet,
            // so those units are ready before code here uses them. The units initialize in the
            // listed order.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XbrlValueDefinitionUnit.Units.XbrlValueDefinitionUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XbrlTupleValueDefinitionUnit.Units.XbrlTupleValueDefinitionUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SortedObjectListUnit.Units.SortedObjectListUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAZipFileUnit.Units.CYVEVIAZipFileUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XbrlValueBaseUnit.Units.XbrlValueBaseUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XbrlPackageTypes.Units.XbrlPackageTypes).TypeHandle);
            // Reached only after every listed unit has been initialized.
            nf();
        }
        /// <summary>
        /// Has an empty body, so calling it only triggers this class's static initialization.
        /// </summary>
        public static void nf()
        {
        }
    }
}
namespace XbrlDatabaseUnit
{
    /*internal*/ public delegate void TXbrlDatabaseIterateItems(/*const*/ TXbrlDbItem aItem, /*const*/object aData);
}
