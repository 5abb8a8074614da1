/*
 * Supplies the metaclass for the selection planning frame, a TFrame that also implements
 * IAuditViewGui. Its constructor stores the frame type handle and a parent taken from a static
 * member of the base metaclass. The static constructor creates the singleton Instance and then
 * forces the frame class's static initialisation. The single factory override returns a new frame
 * built for the given owner.
 */
namespace MvPlanning_SelectionViewUnit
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

    /// <summary>Class implementing Delphi unit MvPlanning_SelectionViewUnit.</summary>
    [TUnitName("MvPlanning_SelectionViewUnit")]
    public partial class TMvPlanning_SelectionFrame : TFrame, IAuditViewGui
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class MetaTMvPlanning_SelectionFrame : TFrame.__nfdc455896f880c51fe8dffc6
        {
            public MetaTMvPlanning_SelectionFrame()
            {
                this.FInstanceTypeHandle = typeof(TMvPlanning_SelectionFrame).TypeHandle;
                this.FClassParent = TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }

            static MetaTMvPlanning_SelectionFrame()
            {
                Instance = new TMvPlanning_SelectionFrame.MetaTMvPlanning_SelectionFrame();
                RuntimeHelpers.RunClassConstructor(typeof(TMvPlanning_SelectionFrame).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                // The owner is handed straight to the frame constructor; nothing else is set up
                // here.
                return new TMvPlanning_SelectionFrame(AOwner);
            }
        }
    }
}
