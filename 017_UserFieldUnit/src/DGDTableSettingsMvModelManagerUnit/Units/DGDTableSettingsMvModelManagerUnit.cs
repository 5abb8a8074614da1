/*
 * Holds three plain strings and three resource key strings, paired by name as Editing, Closing and
 * Opening. Its static constructor starts the runtime, MvModelUnit, Classes, the XML style manager
 * and SysUtils before calling the empty Initialization hook.
 */
namespace DGDTableSettingsMvModelManagerUnit.Units {
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Vcl;

    public sealed class DGDTableSettingsMvModelManagerUnit {
        /// <summary>
        /// Because these are const, their values are copied into calling code when that code is
        /// built. A change here reaches callers only once they are rebuilt.
        /// </summary>
        public const string EditingDgdTableColumnTypeMdStr = "Editing";
        
        public const string ClosingDgdTableColumnTypeMdStr = "Closing";
        
        public const string OpeningDgdTableColumnTypeMdStr = "Opening";
        
        /// <summary>
        /// Each key is the unit name, a colon, and the constant's own name. Renaming a constant
        /// without updating its value breaks that pattern.
        /// </summary>
        [Borland.Delphi.TResourceKeyString()]
        public const string EditingDgdTableColumnType = "DGDTableSettingsMvModelManagerUnit:EditingDgdTableColumnType";
        
        
        [Borland.Delphi.TResourceKeyString()]
        public const string ClosingDgdTableColumnType = "DGDTableSettingsMvModelManagerUnit:ClosingDgdTableColumnType";
        
        [Borland.Delphi.TResourceKeyString()]
        public const string OpeningDgdTableColumnType = "DGDTableSettingsMvModelManagerUnit:OpeningDgdTableColumnType";
        
        static DGDTableSettingsMvModelManagerUnit() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DGDTableSettingsMvModelManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NjXMLStyleManagerUnit.Units.NjXMLStyleManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            Initialization();
        }

        public static void Initialization() {
        }
    }
}
