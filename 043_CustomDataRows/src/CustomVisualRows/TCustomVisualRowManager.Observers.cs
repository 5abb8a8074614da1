using System.Collections.Generic;
using Borland.Delphi;

namespace CustomVisualRows
{
    /// <summary>What a visual row manager tells its observers: its rows changed, or it is being destroyed (with each of its rows).</summary>
    [TUnitName("CustomVisualRows")]
    public enum TVisualRowManagerCommand
    {
        vrmcChanged,
        vrmcDestroying
    }

    [TUnitName("CustomVisualRows")]
    public delegate void TVisualRowManagerNotification(TVisualRowManagerCommand aCommand, TCustomVisualRow aData);

    public partial class TCustomVisualRowManager
    {
        readonly List<TVisualRowManagerNotification> FObservers = new List<TVisualRowManagerNotification>();

        public void AddObserver(TVisualRowManagerNotification aObserver)
        {
            FObservers.Add(aObserver);
        }

        public void RemoveObserver(TVisualRowManagerNotification aObserver)
        {
            FObservers.Remove(aObserver);
        }

        /// <summary>Tells the observers (those there when it starts) of a change; aData is the row it is about, if any.</summary>
        public void NotifyObservers(TVisualRowManagerCommand aCommand, TCustomVisualRow aData)
        {
            foreach (TVisualRowManagerNotification Observer in FObservers.ToArray())
                Observer(aCommand, aData);
        }
    }
}
