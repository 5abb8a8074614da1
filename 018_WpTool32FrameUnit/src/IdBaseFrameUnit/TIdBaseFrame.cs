/*
 * Abstract base frame that implements IDgdNodeFrame. Its nested class object records the instance
 * type handle and the parent frame class object, then runs the frame's static constructor once
 * that class object exists.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.System;
using DgdFrameFactoryUnit;

namespace IdBaseFrameUnit {
	[TUnitName("IdBaseFrameUnit")]
	public abstract class TIdBaseFrame : Borland.Vcl.TFrame, IDgdNodeFrame {
		
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public class TIdBaseFrameClass : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6 {
			
			public TIdBaseFrameClass() {
				FInstanceTypeHandle = typeof(TIdBaseFrame).TypeHandle;
				FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
			}
			
			static TIdBaseFrameClass() {
				bj = new TIdBaseFrame.TIdBaseFrameClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdBaseFrame).TypeHandle);
			}
			
			/// <summary>
			/// TIdBaseFrame is abstract, so no instance can be built here: this override ignores
			/// AOwner and always returns null.
			/// </summary>
			public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				System.Object d = null;
				return d;
			}
		}
	}
}
