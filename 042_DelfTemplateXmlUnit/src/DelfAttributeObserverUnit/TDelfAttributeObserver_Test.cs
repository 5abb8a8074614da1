/*
 * Holds a static flag, exposed through a property that Browsable(false) hides from the designer,
 * which reads and writes the internal field FDoNotInitDelfEngine.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using System.ComponentModel;
using DelfTypesUnit;
using DelfInterfaceUnit;
using DelfAddressUnit;

namespace DelfAttributeObserverUnit
{
	[TUnitName("DelfAttributeObserverUnit")]
	public class TDelfAttributeObserver_Test
	{

		static internal bool FDoNotInitDelfEngine;
		[Browsable(false)]
		public static bool DoNotInitDelfEngine
		{
			get {return FDoNotInitDelfEngine;}
			set {FDoNotInitDelfEngine = value;}
		}
	} /* TDelfAttributeObserver_Test */
}
