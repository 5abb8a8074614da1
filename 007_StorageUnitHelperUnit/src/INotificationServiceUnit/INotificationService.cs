/*
 * Declares notification sending: either broadcast a message number with data, or notify only a
 * given list of application processes.
 */
using System.Collections.Generic;
using Borland.Delphi;
using IBaseAppProcessUnit;

namespace INotificationServiceUnit
{
	#region Global Types

	#endregion

	#region External Units

	#endregion

	#region Forward Declarations

	#endregion

	[TUnitNameAttribute("INotificationServiceUnit")]
	public interface INotificationService
	{
		void BroadcastNotification(int msgNo, object Data);
		void Notify(List<IBaseAppProcess> appModules, int msgNo, object data);
	}
}
