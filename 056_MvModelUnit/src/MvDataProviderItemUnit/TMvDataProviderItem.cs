using System.Collections.Generic;
using Borland.Delphi;
using CyveviaAddressInterfaceUnit;
using LoopIteratorInterfaceUnit;
using LoopIteratorStackUnit;
using MvCyveviaAddressFactoryUnit;
using MvLoopIteratorUnit;
using MvModelUnit;
using ProviderDefaultListUnit;

namespace MvDataProviderItemUnit
{
    /// <summary>
    /// The data provider item of model addresses (factory "MV", TMvCyveviaAddress): the values of the model manager's
    /// models. Within a loop over a list or grid an address below it reads the loop's current row: "/r/list/name" in a
    /// loop over "/r/list" is "/r/list[row]/name", "/r/grid/column" in a loop over "/r/grid" is "/r/grid/column[row]"
    /// (an element that names its index keeps it).
    /// </summary>
    [TUnitName("MvDataProviderItemUnit")]
    public class TMvDataProviderItem : DataProviderItemInterfaceUnit.IDataProviderItem
    {
        readonly TModelManager FModelManager;

        /// <summary>Told the data of a section the report engine hands this item.</summary>
        public TSectionDataEvent OnSectionData;

        public TMvDataProviderItem(TModelManager aModelManager)
        {
            FModelManager = aModelManager;
        }

        public bool HandleFactoryId(string FactoryId)
        {
            return FactoryId == TMvCyveviaAddressFactory.cFactoryId;
        }

        public bool InitSectionData(string SectionData)
        {
            if (OnSectionData == null)
                return false;
            OnSectionData(this, SectionData, true);
            return true;
        }

        /// <summary>The address with the rows of the loops around it put in.</summary>
        internal static string PatchAddress(TLoopIteratorStack PrevLoopIterators, string Address)
        {
            TAddress A = new TAddress(Address);
            List<string> Path = new List<string>();
            for (int I = 0; I < A.PathIndexCount(); I++)
                Path.Add(A.GetAddressPathIndex(I));
            for (int I = 0; PrevLoopIterators != null && I < PrevLoopIterators.Count; I++)
            {
                TMvLoopIterator Loop = PrevLoopIterators[I] as TMvLoopIterator;
                if (Loop == null)
                    continue;
                TAddress LoopAddress = new TAddress(Loop.Address);
                int Count = LoopAddress.PathIndexCount();
                int At = Loop.LoopType == TMvLoopType.mvltModelsInList ? Count - 1 : Count;
                bool Under = At >= 0 && Path.Count > At;
                for (int J = 0; Under && J < Count; J++)
                    Under = string.Equals(Path[J], LoopAddress.GetAddressPathIndex(J), System.StringComparison.OrdinalIgnoreCase);
                if (Under && Path[At].IndexOf('[') < 0)
                    Path[At] += "[" + Loop.Row + "]";
            }
            return "/" + string.Join("/", Path.ToArray());
        }

        internal TMd Model(TLoopIteratorStack PrevLoopIterators, ICyveviaAddress Address)
        {
            TMvCyveviaAddress MvAddress = Address == null ? null : Address.GetAsObject() as TMvCyveviaAddress;
            if (MvAddress == null || FModelManager == null)
                return null;
            return FModelManager.GetModelWithAddress(PatchAddress(PrevLoopIterators, MvAddress.Address));
        }

        public bool AnythingIn(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address, bool EmptyIsAnything = false)
        {
            TFldMd Md = Model(PrevLoopIterators, Address) as TFldMd;
            return Md != null && Md.Defined && (EmptyIsAnything || Md.ValueAsString() != "");
        }

        public bool ValueAsBoolean(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address)
        {
            TMd Md = Model(PrevLoopIterators, Address);
            return Md is TBoolMd ? ((TBoolMd)Md).Value : Md != null && Md.ValueAsBoolean();
        }

        public TDateTime ValueAsDateTime(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address)
        {
            TDateMd Md = Model(PrevLoopIterators, Address) as TDateMd;
            return Md != null ? Md.Value : (TDateTime)0;
        }

        public double ValueAsFloat(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address)
        {
            TMd Md = Model(PrevLoopIterators, Address);
            return Md is TFloatMd ? ((TFloatMd)Md).Value : Md != null ? Md.ValueAsInteger() : 0;
        }

        public int ValueAsInteger(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address)
        {
            TMd Md = Model(PrevLoopIterators, Address);
            return Md != null ? Md.ValueAsInteger() : 0;
        }

        public string ValueAsString(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address)
        {
            TMd Md = Model(PrevLoopIterators, Address);
            return Md != null ? Md.ValueAsString() : "";
        }

        /// <summary>The kind of the model's value: by its class (any other value model holds text); atUnknown where no value model is.</summary>
        public TAddressType ValueType(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress Address)
        {
            TMd Md = Model(PrevLoopIterators, Address);
            if (Md is TBoolMd)
                return TAddressType.atBoolean;
            if (Md is TIntMd)
                return TAddressType.atInteger;
            if (Md is TFloatMd)
                return TAddressType.atFloat;
            if (Md is TDateMd)
                return TAddressType.atDateTime;
            return Md is TFldMd ? TAddressType.atString : TAddressType.atUnknown;
        }

        /// <summary>A loop over the rows of the grid, or the models of the list, the address names; nil where it names no model.</summary>
        public ILoopIterator GetLoopIterator(TLoopIteratorStack PrevLoopIterators, TProviderDefaultList ProviderDefaultList, ICyveviaAddress LoopAddress)
        {
            TMvCyveviaAddress MvAddress = LoopAddress == null ? null : LoopAddress.GetAsObject() as TMvCyveviaAddress;
            TMd Md = Model(PrevLoopIterators, LoopAddress);
            if (Md == null)
                return null;
            string Address = PatchAddress(PrevLoopIterators, MvAddress.Address);
            if (Md is TGridMd)
                return new TMvLoopIterator(TMvLoopType.mvltRowsInGrid, Address, ((TGridMd)Md).RowCount());
            return new TMvLoopIterator(TMvLoopType.mvltModelsInList, Address, Md.ModelCount());
        }
    }
}
