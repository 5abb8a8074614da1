/*
 * Attaches to TChLiAnswer_InfoSysSve a nested ks type, derived from TChLiAnswer_InfoSysBase.kq,
 * whose instances name the outer type and take their parent from bws.
 */
using CheckListAnswer_InfoSystBaseUnit;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
namespace CheckListAnswer_InfoSystSveUnit
{
	[TUnitName("CheckListAnswer_InfoSystSveUnit")]
	public class TChLiAnswer_InfoSysSve : TChLiAnswer_InfoSysBase
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ks : TChLiAnswer_InfoSysBase.kq
		{
			public ks()
			{
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
				FClassParent = TChLiAnswer_InfoSysBase.kq.bws;
			}
			static ks()
			{
				// Stores an instance in bwu first, then forces the outer class's static
				// constructor; the runtime runs that constructor only once.
				bwu = new TChLiAnswer_InfoSysSve.ks();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307() => new TChLiAnswer_InfoSysSve();
		}
	}
}
