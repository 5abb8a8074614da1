using System.Collections.Generic;
using StorageTypes;

namespace PelviZo {
	/// <summary>
	/// The storage unit's file storage (its document's storage file), the object that owns the storage unit (the
	/// program's storage unit that made it), and the entries the storage file is written from: the entries added, then
	/// the model managers that write themselves.
	/// </summary>
	public partial class TMEPStorageUnit {
		FileStorageUnit.TFileStorage FFileStorage;
		readonly List<IStorageWriteEntry> FWriteEntries = new List<IStorageWriteEntry>();

		public object Owner;

		public FileStorageUnit.TFileStorage FileStorage {
			get {
				if (FFileStorage == null)
					FFileStorage = new FileStorageUnit.TFileStorage(this);
				return FFileStorage;
			}
		}

		public void AddWriteEntry(IStorageWriteEntry aEntry) {
			FWriteEntries.Add(aEntry);
		}

		public List<IStorageWriteEntry> GetWriteEntries() {
			List<IStorageWriteEntry> Result = new List<IStorageWriteEntry>(FWriteEntries);
			foreach (TorvaVio.TMEPModelManager Manager in FModelManagers) {
				IStorageWriteEntry Entry = Manager as IStorageWriteEntry;
				if (Entry != null)
					Result.Add(Entry);
			}
			return Result;
		}
	}
}
