/*
 * An empty subclass of TChLiAnswer_InfoSysBase for the 2022_4 variant, with a nested MetaClass
 * whose constructor records the instance type handle and the parent link (the base metaclass's
 * buh), and whose factory override returns a new TChLiAnswer_InfoSysSve2022_4.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace CheckListAnswer_InfoSystSveUnit2022_4
{
	[TUnitName("CheckListAnswer_InfoSystSveUnit2022_4")]
	public class TChLiAnswer_InfoSysSve2022_4 : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
	{
		[ComVisible(false), CLSCompliant(false)]
		public class MetaClass : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.jd
		{
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle;
				FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.jd.buh;
			}
			static MetaClass()
			{
				// Unlike the other variant, this singleton is stored in bui rather than buj.
				bui = new TChLiAnswer_InfoSysSve2022_4.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle);
			}
			public override System.Object __n44d8890f883820620ec58307()
			{
				System.Object __result;
				__result = new TChLiAnswer_InfoSysSve2022_4();
				return __result;
			}
		}
	}
}
