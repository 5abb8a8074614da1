/*
 * Prepares the user-field row manager frame's unit: it exposes resource key strings, initializes
 * its many dependencies in a fixed order, and registers an address factory with the shared address
 * manager. The static constructor first runs each dependency's class constructor, then adds
 * Finalization as an exit procedure, and only then calls initialization, which registers a new
 * TRowManagerFieldAddressFactory. At exit, Finalization removes the factory from the same manager
 * by the string key "RMFA". The nested class only declares fields typed with the unit's types,
 * including an array of row managers.
 */
using Borland.Delphi;
using Borland.Vcl;
using UserFieldUnit.Units;
using UserFieldManagerUnit.Units;
using NjXMLAddressManagerUnit.Units;
using PelviZo.Units;
using CyveviaAddressFactoryUnit.Units;
using CyveviaAddressInterfaceUnit.Units;
using CyveviaAddressUnit.Units;
using Borland.Vcl.Units;
using DataProviderItemInterfaceUnit.Units;
using CustomVisualRows.Units;
using LoopIteratorInterfaceUnit.Units;
using LoopIteratorStackUnit.Units;
using ProviderDefaultListUnit.Units;
using LabeledLine.Units;
using ChooseRowManagerRowFrameUnit.Units;
using CYVEVIAMessagesUnit.Units;
using CyveviaAddressManagerUnit;
using CyveviaAddressManagerUnit.Units;
using ChooseRowManagerRowsFormUnit.Units;
using AccountRowManagerTypes.Units;
using NjXMLFieldFormatManagerUnit.Units;
namespace UserFieldRowManagerFrameUnit.Units
{
    public sealed class UserFieldRowManagerFrameUnit 
    {
        
        /// <summary>
        /// Each key's value is the unit name, a colon and the constant's own name; for example,
        /// cConnectedRowsStr holds "UserFieldRowManagerFrameUnit:cConnectedRowsStr", so keys stay
        /// distinct across units.
        /// </summary>
        [TResourceKeyString]
        public const string cConnectedRowsStr = "UserFieldRowManagerFrameUnit:cConnectedRowsStr";

        /// <summary>
        /// The closing and opening keys follow the same pattern; renaming a constant leaves its
        /// value, and thus its key, unchanged unless the string is edited too.
        /// </summary>
        [TResourceKeyString]
        public const string cClosingStr = "UserFieldRowManagerFrameUnit:cClosingStr";
        [TResourceKeyString]
        public const string cOpeningStr = "UserFieldRowManagerFrameUnit:cOpeningStr";
        
        /// <summary>
        /// The this-year, previous-year and other-year value keys share the pattern; a duplicate
        /// value here would make two constants resolve to the same key.
        /// </summary>
        [TResourceKeyString]
        public const string cValuesThisYearStr = "UserFieldRowManagerFrameUnit:cValuesThisYearStr";

        [TResourceKeyString]
        public const string cValuesPrevYearStr = "UserFieldRowManagerFrameUnit:cValuesPrevYearStr";
        [TResourceKeyString]
        public const string cValuesOtherYearStr = "UserFieldRowManagerFrameUnit:cValuesOtherYearStr";
        /// <summary>
        /// Private, and never instantiated by the static members shown; its fields name the unit's
        /// types, including TRowManagerArr as an array of TCustomVisualRowManager.
        /// </summary>
        private class UnitTypes 
        {
            private CustomVisualRows.TCustomVisualRowManager[] TRowManagerArr;
            private TGetRowManagerInfo TGetRowManagerInfo;
            private TUserFieldRowManagerFrame TUserFieldRowManagerFrame;
            private TRowManagerFieldItem TRowManagerFieldItem;
            private TRowManagerFieldAddressFactory TRowManagerFieldAddressFactory;
            private TRowManagerFieldAddress TRowManagerFieldAddress;
            private TRowManagerFieldDataProviderItem TRowManagerFieldDataProviderItem;
        }
        
        static UserFieldRowManagerFrameUnit()
        {
            // The unit's own constructor is already running on this thread, so this call returns
            // without re-entering it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UserFieldRowManagerFrameUnit).TypeHandle);
            // The listed order runs the Delphi and VCL units first, then the user-field, address,
            // iterator and row-manager units; a throw in any of them surfaces as
            // TypeInitializationException and stops the rest.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UserFieldUnit.Units.UserFieldUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UserFieldManagerUnit.Units.UserFieldManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NjXMLAddressManagerUnit.Units.NjXMLAddressManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PelviZo.Units.PelviZo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressFactoryUnit.Units.CyveviaAddressFactoryUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressInterfaceUnit.Units.CyveviaAddressInterfaceUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressUnit.Units.CyveviaAddressUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DataProviderItemInterfaceUnit.Units.DataProviderItemInterfaceUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomVisualRows.Units.CustomVisualRows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LoopIteratorInterfaceUnit.Units.LoopIteratorInterfaceUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LoopIteratorStackUnit.Units.LoopIteratorStackUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ProviderDefaultListUnit.Units.ProviderDefaultListUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LabeledLine.Units.LabeledLine).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ChooseRowManagerRowFrameUnit.Units.ChooseRowManagerRowFrameUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressManagerUnit.Units.CyveviaAddressManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ChooseRowManagerRowsFormUnit.Units.ChooseRowManagerRowsFormUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountRowManagerTypes.Units.AccountRowManagerTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NjXMLFieldFormatManagerUnit.Units.NjXMLFieldFormatManagerUnit).TypeHandle);
            // Finalization is added as an exit procedure before initialization runs, so the
            // handler is in place before the factory is registered; if initialization throws, the
            // exit procedure has already been added.
            Borland.Delphi.Units.System.AddExitProc(new Borland.Delphi.Units._FinalizeHandler(Finalization));
            // Runs after all the dependency constructors above, so those units are initialized
            // before GetInstance is called.
            initialization();
        }

        
        /// <summary>
        /// Takes no part in startup; it runs when the runtime processes exit procedures, and it
        /// removes the factory by the key "RMFA" rather than by the object that initialization
        /// registered.
        /// </summary>
        public static void Finalization()
        {
            // UnregisterAddressFactory
            TCyveviaAddressManager.GetInstance().UnregisterAddressFactory("RMFA");
        }
        
        /// <summary>
        /// Each call passes a new factory object to RegisterAddressFactory; the static constructor
        /// calls this method exactly once.
        /// </summary>
        public static void initialization()
        {
            // Registration and removal both go through TCyveviaAddressManager.GetInstance(), so
            // Finalization removes the factory from the same manager it was added to.
            TCyveviaAddressManager.GetInstance().RegisterAddressFactory(new TRowManagerFieldAddressFactory());
        }
    }

}
