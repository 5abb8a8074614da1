/*
 * Declares the contract of an application process: commands by object or string id, metadata, id,
 * title, storage unit, main view and view model, incoming notifications by message number, and a
 * close check.
 */
using Core;
using System.Windows.Input;
using Borland.Delphi;
using PelviZo;

namespace IBaseAppProcessUnit
{
	#region Global Types
	[TUnitNameAttribute("IBaseAppProcessUnit")]
	public interface IBaseAppProcess
	{
		void EnqueueCommand(ICommand Command, object Parameter);
		void EnqueueCommandId(string CommandId, object Parameter);
		AppProcessMetaData MetaData();
		void MainViewModelDisposed();
		object MainView();
		object MainViewViewModel();
		void RecieveNotification(int msgNo, object data);
		bool OkToClose();
		BaseAppProcessIds BaseAppProcessId();
		string Title();
		TMEPStorageUnit GetStorageUnit();
	}

	#endregion
}
