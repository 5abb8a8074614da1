using System;
using TorvaVio;

namespace PelviZo {
	public partial class TMEPStorageUnit {
		/// <summary>
		/// The storage unit's model manager of the class, or null when it has none (InsertModelManager makes one).
		/// </summary>
		public TMEPModelManager FindModelManager(Type aModelManagerClass) {
			foreach (TMEPModelManager Manager in FModelManagers)
				if (Manager.GetType() == aModelManagerClass)
					return Manager;
			return null;
		}
	}
}
