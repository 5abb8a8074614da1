/*
 * Brings the frame's dependencies up in a fixed order when the class is first touched. The static
 * constructor asks the runtime to run each dependency's class constructor in the order listed,
 * then calls the initialization hook. The runtime skips types whose constructors have already run,
 * so the order only matters for ones not yet initialized. A private nested class holds a single
 * field typed as the frame, tying that type to this unit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using MvEndlessControlUnit.Units;
using AttributeTreeGridMdUnit.Units;
using MvModelUnit.Units;
using MvViewUnit.Units;
using MvModelViewControlsUnit.Units;
using AccountRowManagerTypes.Units;
using CustomVisualRows.Units;
using ChooseRowZoneFormUnit.Units;
namespace AttributeTreeFrameUnit.Units
{
    public sealed class AttributeTreeFrameUnit 
    {
        static AttributeTreeFrameUnit()
        {
            // The class's own constructor is already in progress on this thread, so this request
            // returns without running it again.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AttributeTreeFrameUnit).TypeHandle);
            // If any of these constructors throws, the runtime raises TypeInitializationException
            // here, and the remaining dependencies and initialization are not reached.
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvEndlessControlUnit.Units.MvEndlessControlUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AttributeTreeGridMdUnit.Units.AttributeTreeGridMdUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvViewUnit.Units.MvViewUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvModelViewControlsUnit.Units.MvModelViewControlsUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountRowManagerTypes.Units.AccountRowManagerTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomVisualRows.Units.CustomVisualRows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ChooseRowZoneFormUnit.Units.ChooseRowZoneFormUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            // Runs last, once every dependency above has been initialized; the hook is empty, so
            // setup code added there can rely on those units being ready.
            initialization();
        }

          
        public static void initialization()
        {
        }
         
        /// <summary>
        /// Private and never instantiated by the static members shown; its one field only names
        /// TAttributeTreeFrame as a type of this unit.
        /// </summary>
        private class UnitTypes 
        {
            private TAttributeTreeFrame TAttributeTreeFrame;
        }

    }
}
