/*
 * The nested class jb describes TCtrlUtils: its static constructor stores one instance in bqr and
 * then forces TCtrlUtils's own class constructor to run. Its factory method returns a new
 * TCtrlUtils built with the parameterless constructor.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using MvModelUnit;
using Borland.Vcl;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.ExtCtrls;
using WinApi;
using FlickerFreeUtilityUnit;
using FastStringsUnit;

namespace ControlUtilsUnit {
public partial class TCtrlUtils
{
	#region Nested types

	[ComVisible(false), CLSCompliant(false)]
	public class jb : Borland.Delphi.__na21253d601aa31a4612b438b
	{
		/// <summary>
		/// Each jb instance records TCtrlUtils's type handle, so the instance stays tied to that
		/// class.
		/// </summary>
		public jb() { FInstanceTypeHandle = typeof(TCtrlUtils).TypeHandle; }
		static jb() { bqr = new TCtrlUtils.jb(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCtrlUtils).TypeHandle); }
		public virtual object __n44d8890f883820620ec58307()
		{
			object Result = default(object);


			// TCtrlUtils
			Result = new TCtrlUtils();

			return Result;
		} // __n44d8890f883820620ec58307
	} // jb

	#endregion


}; // TCtrlUtils

} // ControlUtilsUnit
