/*
 * An abstract subclass of TRowManager that adds no members beyond an empty nested event-observer
 * subclass.
 */
using RowUnit;
using MvControls1_0_R_;
using Borland.Vcl;
using Borland.Delphi.System;
using Borland.Delphi;

namespace CustomDataRows
{
	[Borland.Delphi.TUnitName("CustomDataRows")]
	public abstract class TCustomDataRowManager : RowUnit.TRowManager
	{
		/// <summary>
		/// Adds nothing to TEventObserver and, being internal, is visible only inside this
		/// assembly.
		/// </summary>
		internal class TCDREventObserver : EventObserverUnit.TEventObserver
		{
		}
	}
}
