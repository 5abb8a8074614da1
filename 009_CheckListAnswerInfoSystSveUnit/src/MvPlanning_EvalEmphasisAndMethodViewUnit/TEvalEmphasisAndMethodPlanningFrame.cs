/*
 * Class-level companion for TEvalEmphasisAndMethodPlanningFrame, a TFrame that also implements
 * IAuditViewGui. pg records the frame's type handle and its parent metaclass, and creates frames
 * for a given owner component. Its static constructor stores a pg instance in brg before forcing
 * the frame class's static constructor to run.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MvPlanning_EvalEmphasisAndMethodViewUnit
{
    [TUnitName("MvPlanning_EvalEmphasisAndMethodViewUnit")]
    public partial class TEvalEmphasisAndMethodPlanningFrame : TFrame, AuditMvViewUnit.IAuditViewGui
    {
        [CLSCompliant(false), ComVisible(false)]
        public class pg : TFrame.__nfdc455896f880c51fe8dffc6
        {
            public pg()
            {
                FInstanceTypeHandle = typeof(TEvalEmphasisAndMethodPlanningFrame).TypeHandle;
                FClassParent = TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }

            static pg()
            {
                brg = new TEvalEmphasisAndMethodPlanningFrame.pg();
                RuntimeHelpers.RunClassConstructor(typeof(TEvalEmphasisAndMethodPlanningFrame).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // The new frame is created with AOwner as its owner component.
                return new TEvalEmphasisAndMethodPlanningFrame(AOwner);
            }
        }
    }
}
