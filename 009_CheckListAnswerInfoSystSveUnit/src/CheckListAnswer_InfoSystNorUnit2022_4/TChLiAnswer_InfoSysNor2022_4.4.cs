/*
 * Attaches to TChLiAnswer_InfoSysNor2022_4 a nested kt type, derived from
 * TChLiAnswer_InfoSysBase.kq, that records the outer type and creates new outer instances on
 * request.
 */
using CheckListAnswer_InfoSystBaseUnit;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
namespace CheckListAnswer_InfoSystNorUnit2022_4
{
	[TUnitName("CheckListAnswer_InfoSystNorUnit2022_4")]
	public class TChLiAnswer_InfoSysNor2022_4 : TChLiAnswer_InfoSysBase
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class kt : TChLiAnswer_InfoSysBase.kq
		{
			public kt()
			{
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysNor2022_4).TypeHandle;
				FClassParent = TChLiAnswer_InfoSysBase.kq.bws;
			}
			static kt()
			{
				bwv = new TChLiAnswer_InfoSysNor2022_4.kt();
				// Assigns bwv before forcing the outer class's static constructor, which the
				// runtime runs at most once even if it was already triggered.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysNor2022_4).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307() => new TChLiAnswer_InfoSysNor2022_4();
		}
	}
}
