/*
 * Declares TChLiAnswer_InfoSysSve as a subclass of TChLiAnswer_InfoSysBase, with a nested jc type
 * derived from the base's ja. jc records the outer type's handle and its parent, keeps one jc
 * instance in btq, and can build new TChLiAnswer_InfoSysSve objects.
 */
namespace CheckListAnswer_InfoSystSveUnit
{
	using System;
	using System.Windows.Forms;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Delphi.SysUtils;
	
	[Borland.Delphi.TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit")]
	public class TChLiAnswer_InfoSysSve : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class jc : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.ja
		{
			
			public jc()
			{
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
				FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.ja.bto;
			}
			
			static jc()
			{
				btq = new TChLiAnswer_InfoSysSve.jc();
				// Running the outer class's static constructor here means the outer type is
				// initialized as soon as jc is, right after btq is assigned.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
			}
			
			public virtual object __n44d8890f883820620ec58307()
			{
				return new TChLiAnswer_InfoSysSve();
			}
		}
	}
}
