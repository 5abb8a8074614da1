using Borland.Delphi;

namespace FileStorageUnit
{
    /// <summary>
    /// What the file storage tells its listeners: a storage unit is being saved, or its save is done.
    /// </summary>
    [TUnitName("FileStorageUnit")]
    public enum TFileStorageEventType
    {
        Save,
        SaveCompleted
    }

    /// <summary>
    /// A listener of the file storage; the value is the storage unit the event is about.
    /// </summary>
    [TUnitName("FileStorageUnit")]
    public delegate void TFileStorageEvent(TFileStorageEventType eventType, object value);

    /// <summary>
    /// The one event manager of the file storage, which views join to hear of saves.
    /// </summary>
    public partial class TFileStorageEventManager
    {
        static TFileStorageEventManager FInstance;

        public static TFileStorageEventManager GetInstance()
        {
            if (FInstance == null)
                FInstance = new TFileStorageEventManager();
            return FInstance;
        }

        public void AddListener(TFileStorageEvent aListener)
        {
            Add_(aListener);
        }

        public void RemoveListener(TFileStorageEvent aListener)
        {
            Remove_(aListener);
        }
    }
}
