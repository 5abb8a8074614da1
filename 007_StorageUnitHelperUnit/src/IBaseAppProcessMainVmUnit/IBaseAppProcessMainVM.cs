/*
 * Declares one view-model member that takes an ICommand together with its parameter.
 */
using System.Windows.Input;
using Borland.Delphi;

namespace IBaseAppProcessMainVmUnit
{

	[TUnitNameAttribute("IBaseAppProcessMainVmUnit")]
	public interface IBaseAppProcessMainVM
	{
		void EnqueueCommand(ICommand Command, object Parameter);
	}

}
