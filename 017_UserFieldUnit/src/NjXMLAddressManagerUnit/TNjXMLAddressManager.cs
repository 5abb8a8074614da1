using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;

namespace NjXMLAddressManagerUnit
{
    /// <summary>
    /// The addresses of a template node, in order. Saved to a stream as their count followed by each address.
    /// </summary>
    [TUnitName("NjXMLAddressManagerUnit")]
    public partial class TNjXMLAddressManager
    {
        internal readonly List<TXMLAddress> FAddresses = new List<TXMLAddress>();

        public int Count
        {
            get { return FAddresses.Count; }
        }

        public TXMLAddress this[int Index]
        {
            get { return FAddresses[Index]; }
        }

        public void Add(TXMLAddress aAddress)
        {
            FAddresses.Add(aAddress);
        }

        public void Save(TStream Stream)
        {
            int count = FAddresses.Count;
            Stream.WriteBuffer(count, 4);
            foreach (TXMLAddress address in FAddresses)
                address.Write(Stream);
        }

        /// <summary>
        /// Replaces the addresses with those of a stream written by Save, read from its start.
        /// </summary>
        public void Load(TStream Stream)
        {
            FAddresses.Clear();
            Stream.Position = 0;
            int count = 0;
            Stream.ReadBuffer(ref count, 4);
            for (int i = 0; i < count; i++)
            {
                TXMLAddress address = new TXMLAddress();
                address.Read(Stream);
                FAddresses.Add(address);
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
