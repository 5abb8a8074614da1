/*
 * Class object for TDGDTextNode, a TWinControl: it records the instance type handle and the parent
 * class object, and its factory override builds a TDGDTextNode for the owner it is given.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.System;
using DgdFrameFactoryUnit;

namespace DGDTextNodeUnit {
	[TUnitName("DGDTextNodeUnit")]
	public partial class TDGDTextNode : Borland.Vcl.TWinControl {
		
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public class TDGDTextNodeClass : Borland.Vcl.TWinControl.__n5ba6374a88a2a02f3be7817a {
			
			public TDGDTextNodeClass() {
				FInstanceTypeHandle = typeof(TDGDTextNode).TypeHandle;
				FClassParent = Borland.Vcl.TWinControl.__n5ba6374a88a2a02f3be7817a.__nb235c1e93c71e7796b98d39c;
			}
			
			static TDGDTextNodeClass() {
				bn = new TDGDTextNode.TDGDTextNodeClass();
				// This runs TDGDTextNode's static constructor, if it has not run yet, right after
				// the class object is created, so the outer type's static setup is done before any
				// instance is built.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDGDTextNode).TypeHandle);
			}
			
			/// <summary>
			/// The owner goes straight to the TDGDTextNode constructor, and the new control is
			/// returned typed as Object.
			/// </summary>
			public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component aOwner) {
				System.Object e = new TDGDTextNode(aOwner);
				return e;
			}
		}
	}
}
