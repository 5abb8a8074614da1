/*
 * Links TChLiAnswer_InfoSysNor2022_4 to a nested ku object. ku records the outer type's handle and
 * its FClassParent, a single ku is built into bwy when ku is first initialized, and its virtual
 * method creates new TChLiAnswer_InfoSysNor2022_4 instances.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;

namespace CheckListAnswer_InfoSystNorUnit2022_4
{
    [TUnitName("CheckListAnswer_InfoSystNorUnit2022_4")]
	public class TChLiAnswer_InfoSysNor2022_4 : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ku : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.kr
		{
			public ku()
			{
				FInstanceTypeHandle = typeof(CheckListAnswer_InfoSystNorUnit2022_4.TChLiAnswer_InfoSysNor2022_4).TypeHandle;
				FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.kr.bwv;
			}
			static ku()
			{
				// bwy is set before the outer type's static constructor is forced, so it already
				// holds this instance while that constructor runs.
				bwy = new CheckListAnswer_InfoSystNorUnit2022_4.TChLiAnswer_InfoSysNor2022_4.ku();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckListAnswer_InfoSystNorUnit2022_4.TChLiAnswer_InfoSysNor2022_4).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307() => new CheckListAnswer_InfoSystNorUnit2022_4.TChLiAnswer_InfoSysNor2022_4();
		}
	}
}
