using System.Collections.Generic;
using Borland.Delphi;
using DataModelTypes;

namespace CYVEVIAModelManagerFactoryUnit {
	/// <summary>
	/// The model manager kinds the program knows: each unit registers its manager's creator under the manager's type key
	/// when it starts and unregisters it when it ends; CreateModelManager makes a manager of a registered kind.
	/// </summary>
	[TUnitNameAttribute("CYVEVIAModelManagerFactoryUnit")]
	public static class TMEPModelManagerFactory {
		static readonly Dictionary<string, IMEPModelManagerCreator> FCreators = new Dictionary<string, IMEPModelManagerCreator>();

		public static void RegisterModelManager(string TypeKey, IMEPModelManagerCreator Creator) {
			lock (FCreators)
				FCreators[TypeKey] = Creator;
		}

		public static void UnregisterModelManager(string TypeKey) {
			lock (FCreators)
				FCreators.Remove(TypeKey);
		}

		/// <summary>A new manager of the kind registered under the key; nil when none is.</summary>
		public static IMEPModelManager CreateModelManager(string TypeKey) {
			IMEPModelManagerCreator Creator;
			lock (FCreators)
				if (!FCreators.TryGetValue(TypeKey, out Creator))
					return null;
			return Creator.CreateModelManager();
		}
	}
}
