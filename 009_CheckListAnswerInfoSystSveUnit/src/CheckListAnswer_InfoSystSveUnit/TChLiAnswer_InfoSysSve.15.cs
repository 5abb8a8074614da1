/*
 * Declares an empty subclass of TChLiAnswer_InfoSysBase together with a nested MetaClass, a
 * Delphi-style class reference whose factory override builds new TChLiAnswer_InfoSysSve instances.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace CheckListAnswer_InfoSystSveUnit
{
	[TUnitName("CheckListAnswer_InfoSystSveUnit")]
	public class TChLiAnswer_InfoSysSve : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
	{
		[ComVisible(false), CLSCompliant(false)]
		public class MetaClass : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.jd
		{
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
				FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.jd.buh;
			}
			static MetaClass()
			{
				buj = new TChLiAnswer_InfoSysSve.MetaClass();
				// The singleton goes into buj before the outer class's static constructor is
				// forced to run, so the first use of MetaClass sets up both types.
				RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
			}
			public override System.Object __n44d8890f883820620ec58307()
			{
				System.Object __result;
				__result = new TChLiAnswer_InfoSysSve();
				return __result;
			}
		}
	}
}
