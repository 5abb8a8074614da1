using System;
using System.Collections.Generic;
using DataModelTypes;
using TorvaVio;

namespace PelviZo {
	/// <summary>
	/// The storage unit's model managers, one of each class: InsertModelManager gives the one of the class,
	/// making and initialising it the first time (by the program's initializator where one is set, else the
	/// storage unit ties the manager to itself).
	/// </summary>
	public partial class TMEPStorageUnit : IMEPModelManagerInitializator {
		readonly List<TMEPModelManager> FModelManagers = new List<TMEPModelManager>();

		public IMEPModelManagerInitializator ModelManagerInitializator;

		public TMEPModelManager InsertModelManager(Type aModelManagerClass) {
			TMEPModelManager Result = FindModelManager(aModelManagerClass);
			if (Result != null)
				return Result;
			Result = (TMEPModelManager)Activator.CreateInstance(aModelManagerClass);
			Result.StorageUnit = this;
			FModelManagers.Add(Result);
			Result.Init(ModelManagerInitializator ?? this);
			return Result;
		}

		void IMEPModelManagerInitializator.InitModelManager(object ModelManager) {
			((TMEPModelManager)ModelManager).StorageUnit = this;
		}
	}
}
