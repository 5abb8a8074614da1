/*
 * Registers a component with the design-time component palette and makes sure the units it depends
 * on are initialized first. Register passes RegisterComponents a palette page name and a
 * one-element array holding the component's class reference. The static constructor forces each
 * listed unit's class constructor to run, in the written order, and then calls InitializeUnit.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace FileListFrameComponents.Units
{
    public sealed class FileListFrameComponents
    {
        /// <summary>
        /// Adds exactly one palette entry, under the page named by the first argument; the array
        /// element type fixes what RegisterComponents accepts.
        /// </summary>
        public static void Register()
        {
            Borland.Vcl.Units.Classes.RegisterComponents("CYVEVIA System", new Borland.Delphi.__na21253d601aa31a4612b438b[] { TFileListFrameComponent.aq.da });
        }

        #region initialization and finalization
        /// <summary>
        /// RunClassConstructor runs a type's static constructor at most once, so the order of these
        /// calls decides which units finish initializing before this one, and a repeated request
        /// for an already initialized type does nothing.
        /// </summary>
        static FileListFrameComponents()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FileListFrameComponents).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StorageTypes.Units.StorageTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FileListFrameUnit.Units.FileListFrameUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FileListFrameHelpClasses.Units.FileListFrameHelpClasses).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Themes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StorageManagerUnit.Units.StorageManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StorageStrings.Units.StorageStrings).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            InitializeUnit();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Empty, so the call at the end of the static constructor has no effect.
        /// </summary>
        public static void InitializeUnit()
        {
        }
        #endregion
    }

}
