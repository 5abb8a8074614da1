/*
 * The nested class cv stores TXbrlDbItem's type handle in the inherited FInstanceTypeHandle, and
 * its static field jx holds one cv object.
 */
using System.Runtime.CompilerServices;

namespace XbrlDatabaseUnit
{
	public partial class TXbrlDbItem
	{
		/// <summary>
		/// Class reference of TXbrlDbItem.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class cv : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static cv jx = new cv();

			public cv()
			{
				this.FInstanceTypeHandle = typeof(TXbrlDbItem).TypeHandle;
			}
		}
	}
}
