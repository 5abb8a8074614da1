/*
 * Declares two interfaces with fixed interop GUIDs: a view model that returns its view and id and
 * brackets updates with a message, and a setter for a modal dialog's result.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;

namespace DataModelTypes {
	[GuidAttribute("89E853BA-1E66-4308-A0FD-CB9DCF09E5AE")]
	[TUnitNameAttribute("DataModelTypes")]
	public interface ICyveviaModalViewDialogResult  {
		void SetDialogResult(bool Value);
	}

	[GuidAttribute("39A8AC22-8B14-4E47-9274-628D8F29D3BE")]
	[TUnitNameAttribute("DataModelTypes")]
	public interface ICyveviaViewModel  {
		[Browsable(false)]
		ICyveviaModalViewDialogResult ModalViewDialogResultSetter { get; set; }
		object GetView();
		void BeginUpdate(string Msg);
		void EndUpdate();
		string GetId();
	}
}
