/*
 * Supplies the metaclass for the instructions planning frame, a TFrame that also implements
 * IAuditViewGui. Its constructor records the frame's type handle and takes, as parent, the value
 * of a static member of its base metaclass. The static constructor builds the singleton Instance
 * and then runs the frame class's static initialisation. The one factory override creates a new
 * frame for the given owner component.
 */
namespace MvPlanning_InstructionsViewUnit
{
    using AuditMvViewUnit;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>Class implementing Delphi unit MvPlanning_InstructionsViewUnit.</summary>
    [TUnitName("MvPlanning_InstructionsViewUnit")]
    public partial class TMvPlanning_InstructionsFrame : TFrame, IAuditViewGui
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class MetaTMvPlanning_InstructionsFrame : TFrame.__nfdc455896f880c51fe8dffc6
        {
            public MetaTMvPlanning_InstructionsFrame()
            {
                this.FInstanceTypeHandle = typeof(TMvPlanning_InstructionsFrame).TypeHandle;
                this.FClassParent = TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }

            static MetaTMvPlanning_InstructionsFrame()
            {
                // The singleton is assigned before the frame class's static constructor runs, so
                // that constructor can already see it.
                Instance = new TMvPlanning_InstructionsFrame.MetaTMvPlanning_InstructionsFrame();
                RuntimeHelpers.RunClassConstructor(typeof(TMvPlanning_InstructionsFrame).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TMvPlanning_InstructionsFrame(AOwner);
            }
        }
    }
}
