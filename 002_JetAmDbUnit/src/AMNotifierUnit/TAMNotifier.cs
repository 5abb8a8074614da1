using System.Collections.Generic;
using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMNotifierUnit
{
    /// <summary>
    /// The accounts manager's change notifier, which the manager creates and hands to its accounts
    /// database: it keeps the registered observers and the lists each observes, whether observers
    /// are stopped, and whether anything changed (dirty) since the last start or write.
    /// </summary>
    [TUnitName("AMNotifierUnit")]
    public class TAMNotifier
    {
        readonly List<object> FObservers = new List<object>();
        readonly Dictionary<object, TAMNotifierInterfaceTypeSet> FObservingInterfaceSets = new Dictionary<object, TAMNotifierInterfaceTypeSet>();
        int FStopCount;
        bool FIsDirty;
        bool FDestroying;

        public void SetIsDirty()
        {
            FIsDirty = true;
        }

        public void RegisterObserver(object AObserver)
        {
            if (!FObservers.Contains(AObserver))
                FObservers.Add(AObserver);
        }

        public void UnregisterObserver(object AObserver)
        {
            FObservers.Remove(AObserver);
            FObservingInterfaceSets.Remove(AObserver);
        }

        public void StopObservers(object Sender)
        {
            FStopCount++;
        }

        public void StartObservers(object Sender)
        {
            if (FStopCount > 0)
                FStopCount--;
        }

        public void AddObservingInterfaceSet(object aInterface, TAMNotifierInterfaceTypeSet aSet)
        {
            TAMNotifierInterfaceTypeSet Old;
            FObservingInterfaceSets.TryGetValue(aInterface, out Old);
            FObservingInterfaceSets[aInterface] = Old | aSet;
        }

        public void RemoveObservingInterfaceSet(object aInterface, TAMNotifierInterfaceTypeSet aSet)
        {
            TAMNotifierInterfaceTypeSet Old;
            if (FObservingInterfaceSets.TryGetValue(aInterface, out Old))
                FObservingInterfaceSets[aInterface] = Old & ~aSet;
        }

        /// <summary>A change of the lists of aSet: the data is dirty from now on.</summary>
        public void NotifyChange(TAMNotifierInterfaceTypeSet aSet, TAMNotifyEvent aEvent)
        {
            SetIsDirty();
        }

        public void NotifyDestroying(object Sender)
        {
            FDestroying = true;
        }

        public void Free()
        {
            FObservers.Clear();
            FObservingInterfaceSets.Clear();
        }
    }
}
