using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace MvModelUnit
{
    [TUnitName("MvModelUnit")]
    public class TObserverMessage : IObserverMessage
    {
        readonly TObserverEvent FEvent;
        readonly IAddress FAddress;
        readonly string FMsgStr;

        public TObserverMessage(TObserverEvent Event, IAddress Address, [In] string MsgStr)
        {
            FEvent = Event;
            FAddress = Address;
            FMsgStr = MsgStr ?? "";
        }

        public TObserverEvent GetEvent() { return FEvent; }
        public IAddress GetAddress() { return FAddress; }
        public string GetMsgStr() { return FMsgStr; }
    }

    /// <summary>
    /// The observers of a model manager, each registered on a model address, with or without the
    /// models below it.
    /// </summary>
    [TUnitName("MvModelUnit")]
    public class TObserverList : IDisposable
    {
        internal class TEntry
        {
            public string Address;
            public IObserver Observer;
            public bool AndAllChildren;
        }

        internal readonly List<TEntry> FList = new List<TEntry>();

        public void Add(IAddress Address, IObserver Observer, bool AndAllChildren)
        {
            FList.Add(new TEntry { Address = Address.GetAsString(), Observer = Observer, AndAllChildren = AndAllChildren });
        }

        public void Remove(IAddress Address, IObserver Observer)
        {
            string A = Address.GetAsString();
            FList.RemoveAll(E => E.Observer == Observer && string.Equals(E.Address, A, StringComparison.OrdinalIgnoreCase));
        }

        public void Clear()
        {
            FList.Clear();
        }

        public int Count
        {
            get { return FList.Count; }
        }

        /// <summary>
        /// Tells the observers of the changed model's address, and those registered with their
        /// children on an address above it.
        /// </summary>
        public void NotifyObservers(TMd Md, TObserverEvent Event)
        {
            IAddress Address = Md.GetAddress();
            string A = Address.GetAsString();
            foreach (TEntry E in FList.ToArray())
            {
                if (string.Equals(E.Address, A, StringComparison.OrdinalIgnoreCase) || (E.AndAllChildren && TAddress.IsUnder(A, E.Address)))
                    E.Observer.Changed(new TObserverMessage(Event, Address, ""));
            }
        }

        /// <summary>
        /// Tells every observer registered on Address or below it, each with its own address.
        /// </summary>
        public void NotifyObserversUnderAddress([In] string Address, TObserverEvent Event)
        {
            foreach (TEntry E in FList.ToArray())
            {
                if (TAddress.IsUnder(E.Address, Address))
                    E.Observer.Changed(new TObserverMessage(Event, new TAddress(E.Address), ""));
            }
        }

        public void NotifyObserversOnModels(TMd Md, TObserverEvent Event)
        {
            NotifyObserversUnderAddress(Md.GetAddress().GetAsString(), Event);
        }

        /// <summary>
        /// Writes one line per observer: its address, its name and whether it watches the children.
        /// </summary>
        public void SaveObserverList([In] string FileName)
        {
            List<string> Lines = new List<string>();
            foreach (TEntry E in FList)
                Lines.Add(E.Address + "=" + E.Observer.GetObserverName() + (E.AndAllChildren ? " (all children)" : ""));
            File.WriteAllLines(FileName, Lines.ToArray());
        }

        public void Dispose()
        {
            FList.Clear();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
