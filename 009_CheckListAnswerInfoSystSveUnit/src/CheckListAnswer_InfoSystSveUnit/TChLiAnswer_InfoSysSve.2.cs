/*
 * Gives TChLiAnswer_InfoSysSve a nested metaclass that records its type handle and parent
 * metaclass and builds new instances on request.
 */
using Borland.Delphi;
using CheckListAnswer_InfoSystBaseUnit;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TChLiAnswer_InfoSysBase_Class = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase;

namespace CheckListAnswer_InfoSystSveUnit
{
    [TUnitName("CheckListAnswer_InfoSystSveUnit")]
    public class TChLiAnswer_InfoSysSve : TChLiAnswer_InfoSysBase_Class
    {
        [ComVisible(false), CLSCompliant(false)]
        public class MetaClass : TChLiAnswer_InfoSysBase_Class.iz
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
                FClassParent = TChLiAnswer_InfoSysBase_Class.iz.bru;
            }

            static MetaClass()
            {
                // The first use of MetaClass stores a new instance in brv, then runs the outer
                // class's static constructor if it has not run yet.
                brv = new MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
            }

			/// <summary>
			/// Builds the instance with the parameterless constructor.
			/// </summary>
			public virtual object CreateInstance()
			{
				return new TChLiAnswer_InfoSysSve();
			}
		}
	}
}
