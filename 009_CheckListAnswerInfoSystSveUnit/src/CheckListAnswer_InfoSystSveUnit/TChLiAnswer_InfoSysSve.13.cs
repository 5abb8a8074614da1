/*
 * Gives TChLiAnswer_InfoSysSve its nested kt object, which stores the outer type's handle and the
 * parent link bwv. The static constructor keeps one kt in bwx, and callers holding it get new
 * TChLiAnswer_InfoSysSve objects from the virtual method.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;

namespace CheckListAnswer_InfoSystSveUnit
{
    [TUnitName("CheckListAnswer_InfoSystSveUnit")]
	public class TChLiAnswer_InfoSysSve : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class kt : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.kr
		{
			public kt()
			{
				FInstanceTypeHandle = typeof(CheckListAnswer_InfoSystSveUnit.TChLiAnswer_InfoSysSve).TypeHandle;
				FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.kr.bwv;
			}
			static kt()
			{
				bwx = new CheckListAnswer_InfoSystSveUnit.TChLiAnswer_InfoSysSve.kt();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckListAnswer_InfoSystSveUnit.TChLiAnswer_InfoSysSve).TypeHandle);
			}
			/// <summary>
			/// Builds a fresh instance through the parameterless constructor on each call; nothing
			/// is cached.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307() => new CheckListAnswer_InfoSystSveUnit.TChLiAnswer_InfoSysSve();
		}
	}
}
