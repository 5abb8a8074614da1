/*
 * Attaches to TChLiAnswer_InfoSysSve2022_4 a nested kr type, derived from
 * TChLiAnswer_InfoSysBase.kq, that records the outer type and builds new outer instances.
 */
using CheckListAnswer_InfoSystBaseUnit;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
namespace CheckListAnswer_InfoSystSveUnit2022_4
{
	[TUnitName("CheckListAnswer_InfoSystSveUnit2022_4")]
	public class TChLiAnswer_InfoSysSve2022_4 : TChLiAnswer_InfoSysBase
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class kr : TChLiAnswer_InfoSysBase.kq
		{
			public kr()
			{
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle;
				FClassParent = TChLiAnswer_InfoSysBase.kq.bws;
			}
			static kr()
			{
				// Sets bwt before running the outer class's static constructor, which the runtime
				// executes at most once per type.
				bwt = new TChLiAnswer_InfoSysSve2022_4.kr();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307() => new TChLiAnswer_InfoSysSve2022_4();
		}
	}
}
