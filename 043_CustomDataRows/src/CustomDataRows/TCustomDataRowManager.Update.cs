using System.Collections.Generic;
using Borland.Vcl;

namespace CustomDataRows
{
    /// <summary>
    /// Batches of changes to the rows (BeginUpdate ... EndUpdate): when the last batch ends, the
    /// handlers added (the visual row managers showing the rows) are told the rows changed.
    /// </summary>
    public abstract partial class TCustomDataRowManager
    {
        readonly List<TNotifyEvent> FChangeHandlers = new List<TNotifyEvent>();
        int FUpdateCount;

        public void AddChangeHandler(TNotifyEvent aHandler)
        {
            FChangeHandlers.Add(aHandler);
        }

        public void RemoveChangeHandler(TNotifyEvent aHandler)
        {
            FChangeHandlers.Remove(aHandler);
        }

        public void BeginUpdate()
        {
            FUpdateCount++;
        }

        public void EndUpdate()
        {
            if (--FUpdateCount == 0)
                foreach (TNotifyEvent Handler in FChangeHandlers.ToArray())
                    Handler(this);
        }
    }
}
