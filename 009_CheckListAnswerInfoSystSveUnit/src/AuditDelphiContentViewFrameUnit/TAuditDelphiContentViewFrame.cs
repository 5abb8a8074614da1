/*
 * Gives the TAuditDelphiContentViewFrame frame a single class object derived from the TFrame class
 * object, whose factory creates the frame for a given owner component.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace AuditDelphiContentViewFrameUnit
{
    [TUnitNameAttribute("AuditDelphiContentViewFrameUnit")]
    public partial class TAuditDelphiContentViewFrame : Borland.Vcl.TFrame
    {
        [ComVisibleAttribute(false)][CLSCompliantAttribute(false)]
        public partial class Meta : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            /// <summary>
            /// FClassParent is read from a static member of the TFrame Meta type, not from an
            /// Instance field.
            /// </summary>
            public Meta() : base() { FInstanceTypeHandle = typeof(TAuditDelphiContentViewFrame).TypeHandle; FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c; }
            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TAuditDelphiContentViewFrame).TypeHandle);
            }
            
            /// <summary>
            /// Overrides the owner-taking base factory, so creating through this class object
            /// yields this frame rather than a plain TFrame.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) { return new TAuditDelphiContentViewFrame(AOwner); }
            
        }
        
    }
    
}
