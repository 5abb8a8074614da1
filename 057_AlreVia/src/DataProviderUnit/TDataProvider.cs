using System.Collections.Generic;
using Borland.Delphi;
using CyveviaAddressInterfaceUnit;
using DataProviderItemInterfaceUnit;
using LoopIteratorStackUnit;
using ProviderDefaultListUnit;

namespace DataProviderUnit
{
    /// <summary>
    /// The data provider: the items added to it answer for the addresses of their factory ids (a value outside any
    /// loop); with no items (the plain provider) no address holds a value.
    /// </summary>
    [TUnitName("DataProviderUnit")]
    public class TDataProvider : DataProviderInterfaceUnit.IDataProvider
    {
        readonly List<IDataProviderItem> FItems = new List<IDataProviderItem>();
        readonly TProviderDefaultList FProviderDefaultList = new TProviderDefaultList();

        public void AddDataProviderItem(IDataProviderItem Item)
        {
            FItems.Add(Item);
        }

        public IDataProviderItem FindDataProviderItem(string FactoryId)
        {
            foreach (IDataProviderItem Item in FItems)
                if (Item.HandleFactoryId(FactoryId))
                    return Item;
            return null;
        }

        public TProviderDefaultList ProviderDefaultList
        {
            get { return FProviderDefaultList; }
        }

        /// <summary>The value as the address's item reads it, by the kind it tells; nil when no item answers or the address holds nothing.</summary>
        public virtual object GetValue(ICyveviaAddress Address)
        {
            IDataProviderItem Item = Address == null ? null : FindDataProviderItem(Address.GetFactoryId());
            TLoopIteratorStack NoLoops = new TLoopIteratorStack();
            if (Item == null || !Item.AnythingIn(NoLoops, FProviderDefaultList, Address, false))
                return null;
            switch (Item.ValueType(NoLoops, FProviderDefaultList, Address))
            {
                case TAddressType.atBoolean:
                    return Item.ValueAsBoolean(NoLoops, FProviderDefaultList, Address);
                case TAddressType.atInteger:
                    return Item.ValueAsInteger(NoLoops, FProviderDefaultList, Address);
                case TAddressType.atFloat:
                    return Item.ValueAsFloat(NoLoops, FProviderDefaultList, Address);
                case TAddressType.atString:
                    return Item.ValueAsString(NoLoops, FProviderDefaultList, Address);
                case TAddressType.atDateTime:
                    return Item.ValueAsDateTime(NoLoops, FProviderDefaultList, Address);
                default:
                    return null;
            }
        }

        public virtual string ValueAsString(ICyveviaAddress Address)
        {
            object Value = GetValue(Address);
            return Value == null ? "" : System.Convert.ToString(Value);
        }
    }
}
