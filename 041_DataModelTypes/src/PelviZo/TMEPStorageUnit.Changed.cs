using System;
using TorvaVio;

namespace PelviZo {
	/// <summary>
	/// Whether the storage unit holds changes not yet saved (set by the views that change its models), and the model manager
	/// of a kind (class or interface) the storage unit already holds.
	/// </summary>
	public partial class TMEPStorageUnit {
		bool FAnythingChanged;

		public void SetAnythingChanged(bool Value) {
			FAnythingChanged = Value;
		}

		public bool GetAnythingChanged() {
			return FAnythingChanged;
		}

		/// <summary>The first model manager held that is a aKind; null when none is.</summary>
		public TMEPModelManager FindModelManagerOfKind(Type aKind) {
			foreach (TMEPModelManager Manager in FModelManagers)
				if (aKind.IsInstanceOfType(Manager))
					return Manager;
			return null;
		}
	}
}
