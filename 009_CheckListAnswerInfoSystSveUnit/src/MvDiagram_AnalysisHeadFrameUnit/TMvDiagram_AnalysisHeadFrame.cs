/*
 * Gives the TMvDiagram_AnalysisHeadFrame frame a single class object derived from the TFrame class
 * object, whose factory creates the frame for an owner component.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace MvDiagram_AnalysisHeadFrameUnit
{
    [TUnitNameAttribute("MvDiagram_AnalysisHeadFrameUnit")]
    public partial class TMvDiagram_AnalysisHeadFrame : Borland.Vcl.TFrame, AuditMvViewUnit.IAuditViewGui
    {
        [ComVisibleAttribute(false)][CLSCompliantAttribute(false)]
        public partial class Meta : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            /// <summary>
            /// The parent link is read from a static member of the TFrame Meta type rather than
            /// from an Instance field.
            /// </summary>
            public Meta() : base() { FInstanceTypeHandle = typeof(TMvDiagram_AnalysisHeadFrame).TypeHandle; FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c; }
            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TMvDiagram_AnalysisHeadFrame).TypeHandle);
            }
            
            /// <summary>
            /// Overrides the owner-taking base factory, so the TFrame class object produces this
            /// frame type.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) { return new TMvDiagram_AnalysisHeadFrame(AOwner); }
            
        }
        
    }
    
}
