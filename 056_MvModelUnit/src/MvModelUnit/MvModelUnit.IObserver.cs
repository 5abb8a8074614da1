/*
 * Observer contract: change messages arrive through Changed, and GetObserverName reports the
 * observer's name.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace MvModelUnit
{
[System.Runtime.InteropServices.GuidAttribute("E088F9AB-A03F-4AAE-8B4A-BE9B73AAD25A")]
public interface IObserver
{
	void Changed(IObserverMessage Msg);

	string GetObserverName();
}

}
