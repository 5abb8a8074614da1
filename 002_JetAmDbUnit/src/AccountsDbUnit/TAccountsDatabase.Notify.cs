using AccountsManagerInterfaceUnit;

namespace AccountsDbUnit
{
    /// <summary>
    /// The database's change notifications, handed to the manager's notifier.
    /// </summary>
    public partial class TAccountsDatabase
    {
        public void NotifyChange(TAMNotifierInterfaceTypeSet aSet, TAMNotifyEvent aEvent)
        {
            if (FAMNotifier != null)
                FAMNotifier.NotifyChange(aSet, aEvent);
        }

        /// <summary>A change of one object (AObject) of the list of kind aType.</summary>
        public void NotifyChange(object AObject, TAMNotifyEvent aEvent, TAMNotifierInterfaceType aType)
        {
            NotifyChange((TAMNotifierInterfaceTypeSet)(1 << (int)aType), aEvent);
        }
    }
}
