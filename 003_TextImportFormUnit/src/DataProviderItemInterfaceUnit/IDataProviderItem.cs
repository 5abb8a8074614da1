using Borland.Delphi;
using CyveviaAddressInterfaceUnit;
using LoopIteratorInterfaceUnit;
using LoopIteratorStackUnit;
using ProviderDefaultListUnit;

namespace DataProviderItemInterfaceUnit
{
    /// <summary>
    /// An item of a data provider: it answers for the addresses of the factory ids it handles, read within the loops
    /// the value stands in (PrevLoopIterators, outermost first) and with the provider's defaults.
    /// </summary>
    [TUnitName("DataProviderItemInterfaceUnit")]
    public partial interface IDataProviderItem
    {
        bool HandleFactoryId(string FactoryId);

        /// <summary>Hands the item the data of a section (the report engine's section data for this provider).</summary>
        bool InitSectionData(string SectionData);

        /// <summary>Whether the address holds a value; EmptyIsAnything counts an empty value as one.</summary>
        bool AnythingIn(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address, bool EmptyIsAnything = false);

        bool ValueAsBoolean(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address);

        TDateTime ValueAsDateTime(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address);

        double ValueAsFloat(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address);

        int ValueAsInteger(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address);

        string ValueAsString(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address);

        TAddressType ValueType(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address);

        /// <summary>An iterator over what the loop address names (nil: nothing to loop over).</summary>
        ILoopIterator GetLoopIterator(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress LoopAddress);
    }
}
