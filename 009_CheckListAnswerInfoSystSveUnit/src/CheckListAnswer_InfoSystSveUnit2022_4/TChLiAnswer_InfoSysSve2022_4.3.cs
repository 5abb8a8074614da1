/*
 * Gives TChLiAnswer_InfoSysSve2022_4 a nested ks object that holds the outer type's handle and bwv
 * as FClassParent. One ks is stored in bww when ks is first initialized, and its virtual method
 * returns new TChLiAnswer_InfoSysSve2022_4 objects.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;

namespace CheckListAnswer_InfoSystSveUnit2022_4
{
    [TUnitName("CheckListAnswer_InfoSystSveUnit2022_4")]
	public class TChLiAnswer_InfoSysSve2022_4 : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ks : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.kr
		{
			public ks()
			{
				FInstanceTypeHandle = typeof(CheckListAnswer_InfoSystSveUnit2022_4.TChLiAnswer_InfoSysSve2022_4).TypeHandle;
				FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.kr.bwv;
			}
			static ks()
			{
				bww = new CheckListAnswer_InfoSystSveUnit2022_4.TChLiAnswer_InfoSysSve2022_4.ks();
				// Forces the outer type's static initialization only after bww is set. A type's
				// static constructor runs once, so later calls do nothing.
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckListAnswer_InfoSystSveUnit2022_4.TChLiAnswer_InfoSysSve2022_4).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307() => new CheckListAnswer_InfoSystSveUnit2022_4.TChLiAnswer_InfoSysSve2022_4();
		}
	}
}
