using System;
using System.Runtime.InteropServices;

namespace WordProcessorModelManagerUnit
{
	public partial class TWordProcessorModelManager
	{
		/// <summary>
		/// Class reference of TWordProcessorModelManager (a storage unit makes and finds its managers by class).
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class __n5252408ca7ec82d6809f692d : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static readonly __n5252408ca7ec82d6809f692d __nb235c1e93c71e7796b98d39c = new __n5252408ca7ec82d6809f692d();

			public __n5252408ca7ec82d6809f692d()
			{
				FInstanceTypeHandle = typeof(TWordProcessorModelManager).TypeHandle;
			}
		}
	}
}
