using System;
using System.Collections.Generic;
using DataModelTypes;
using TorvaVio;

namespace PelviZo {
	/// <summary>
	/// The storage unit's model managers, one of each class: InsertModelManager gives the one of the class,
	/// making and initialising it the first time (by the program's initializator where one is set, else the
	/// storage unit ties the manager to itself). A model manager of another kind than TMEPModelManager (the
	/// accounts manager) is kept as it is made.
	/// </summary>
	public partial class TMEPStorageUnit : IMEPModelManagerInitializator {
		readonly List<IMEPModelManager> FModelManagers = new List<IMEPModelManager>();

		public IMEPModelManagerInitializator ModelManagerInitializator;

		public IMEPModelManager InsertModelManager(Type aModelManagerClass) {
			foreach (IMEPModelManager Manager in FModelManagers)
				if (Manager.GetType() == aModelManagerClass)
					return Manager;
			IMEPModelManager Result = (IMEPModelManager)Activator.CreateInstance(aModelManagerClass);
			FModelManagers.Add(Result);
			TMEPModelManager MEPManager = Result as TMEPModelManager;
			if (MEPManager != null) {
				MEPManager.StorageUnit = this;
				MEPManager.Init(ModelManagerInitializator ?? this);
			}
			return Result;
		}

		void IMEPModelManagerInitializator.InitModelManager(object ModelManager) {
			((TMEPModelManager)ModelManager).StorageUnit = this;
		}
	}
}
