using System.Threading;

namespace PelviZo {
	/// <summary>
	/// The id of a storage unit: each unit opened in this process gets its own number, by which views tell whether an
	/// event of the file storage is about their own unit.
	/// </summary>
	public partial class TMEPStorageUnit {
		static int FLastId;

		internal readonly int FId = Interlocked.Increment(ref FLastId);

		[TStorageUnitId]
		public int Id {
			get { return FId; }
		}
	}
}
