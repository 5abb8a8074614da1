using System.Collections.Generic;
using System.Globalization;
using Borland.Delphi;
using Borland.Vcl;
using Cyvevia.Engines.ReportCompiler;
using CyveviaAddressInterfaceUnit;
using DataProviderInterfaceUnit;
using DataProviderItemInterfaceUnit;
using LoopIteratorInterfaceUnit;
using LoopIteratorStackUnit;

namespace ReportCompilerReferenceUnit
{
    /// <summary>
    /// What the report compiler asks of a CA address while it writes a document (its ICaDataAPI): the address (the
    /// "addr" element, a Cyvevia address as it saves itself: its factory id and the kind's attributes) is read by the
    /// data provider of the compilation reference registered under the document's data id, by the item of its factory
    /// id, within the sections the compiler loops over (one stack of loops per data id). Without a reference or an item
    /// the address holds nothing.
    /// </summary>
    [TUnitName("ReportCompilerReferenceUnit")]
    public class TReportCompilerCaDataApi : ICaDataAPI
    {
        readonly Dictionary<long, TLoopIteratorStack> FLoops = new Dictionary<long, TLoopIteratorStack>();

        static ICyveviaAddress Address(string address)
        {
            IXMLDocument Doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            Doc.LoadFromXML(address);
            return CyveviaAddressManagerUnit.TCyveviaAddressManager.GetInstance().GetAddress(Doc.GetDocumentElement());
        }

        static IDataProvider Provider(long wpDataId)
        {
            TReportCompilerReference Reference = TReportCompilerXbrlDataApi.Find(wpDataId);
            return Reference == null ? null : Reference.DataProvider;
        }

        TLoopIteratorStack Loops(long wpDataId)
        {
            TLoopIteratorStack Result;
            if (!FLoops.TryGetValue(wpDataId, out Result))
            {
                Result = new TLoopIteratorStack();
                FLoops[wpDataId] = Result;
            }
            return Result;
        }

        /// <summary>The item that reads the address (nil when none does), with the provider it belongs to.</summary>
        static IDataProviderItem Item(long wpDataId, ICyveviaAddress address, out IDataProvider provider)
        {
            provider = Provider(wpDataId);
            return provider == null ? null : provider.FindDataProviderItem(address.GetFactoryId());
        }

        public void beginSectionCA(long wpDataId, string loopAddress)
        {
            ICyveviaAddress LoopAddress = Address(loopAddress);
            IDataProvider DataProvider;
            IDataProviderItem DataItem = Item(wpDataId, LoopAddress, out DataProvider);
            TLoopIteratorStack Stack = Loops(wpDataId);
            Stack.Push(DataItem == null ? null : DataItem.GetLoopIterator(Stack, DataProvider.ProviderDefaultList, LoopAddress));
        }

        public void initSectionDataCA(long wpDataId, string providerId, string data)
        {
            IDataProvider DataProvider = Provider(wpDataId);
            IDataProviderItem DataItem = DataProvider == null ? null : DataProvider.FindDataProviderItem(providerId);
            if (DataItem != null)
                DataItem.InitSectionData(data);
        }

        public void endSectionCA(long wpDataId)
        {
            TLoopIteratorStack Stack = Loops(wpDataId);
            Stack.Pop();
            if (Stack.Count == 0)
                FLoops.Remove(wpDataId);
        }

        public void nextCA(long wpDataId)
        {
            ILoopIterator Loop = Loops(wpDataId).Top();
            if (Loop != null)
                Loop.Next();
        }

        /// <summary>Past the innermost section's last row; at once for a section over nothing.</summary>
        public bool eolCA(long wpDataId)
        {
            ILoopIterator Loop = Loops(wpDataId).Top();
            return Loop == null || Loop.Eol();
        }

        /// <summary>The kind of the value as CaCompilerAddress numbers it (the item's TAddressType); 0 where no item reads the address.</summary>
        public int valueTypeCA(long wpDataId, string address)
        {
            ICyveviaAddress A = Address(address);
            IDataProvider DataProvider;
            IDataProviderItem DataItem = Item(wpDataId, A, out DataProvider);
            return DataItem == null ? CaCompilerAddress.CaUnknownType : (int)DataItem.ValueType(Loops(wpDataId), DataProvider.ProviderDefaultList, A);
        }

        public bool anythingInCA(long wpDataId, string address, bool emptyIsAnything)
        {
            ICyveviaAddress A = Address(address);
            IDataProvider DataProvider;
            IDataProviderItem DataItem = Item(wpDataId, A, out DataProvider);
            return DataItem != null && DataItem.AnythingIn(Loops(wpDataId), DataProvider.ProviderDefaultList, A, emptyIsAnything);
        }

        public bool valueAsBooleanCA(long wpDataId, string address)
        {
            ICyveviaAddress A = Address(address);
            IDataProvider DataProvider;
            IDataProviderItem DataItem = Item(wpDataId, A, out DataProvider);
            return DataItem != null && DataItem.ValueAsBoolean(Loops(wpDataId), DataProvider.ProviderDefaultList, A);
        }

        public long valueAsIntegerCA(long wpDataId, string address)
        {
            ICyveviaAddress A = Address(address);
            IDataProvider DataProvider;
            IDataProviderItem DataItem = Item(wpDataId, A, out DataProvider);
            return DataItem == null ? 0 : DataItem.ValueAsInteger(Loops(wpDataId), DataProvider.ProviderDefaultList, A);
        }

        public double valueAsFloatCA(long wpDataId, string address)
        {
            ICyveviaAddress A = Address(address);
            IDataProvider DataProvider;
            IDataProviderItem DataItem = Item(wpDataId, A, out DataProvider);
            return DataItem == null ? 0 : DataItem.ValueAsFloat(Loops(wpDataId), DataProvider.ProviderDefaultList, A);
        }

        public string valueAsStringCA(long wpDataId, string address)
        {
            ICyveviaAddress A = Address(address);
            IDataProvider DataProvider;
            IDataProviderItem DataItem = Item(wpDataId, A, out DataProvider);
            return DataItem == null ? "" : DataItem.ValueAsString(Loops(wpDataId), DataProvider.ProviderDefaultList, A);
        }

        /// <summary>The date as CaCompilerAddress reads it ("yyyy-mm-dd"); empty where the address holds none.</summary>
        public string valueAsDateTimeCA(long wpDataId, string address)
        {
            ICyveviaAddress A = Address(address);
            IDataProvider DataProvider;
            IDataProviderItem DataItem = Item(wpDataId, A, out DataProvider);
            if (DataItem == null || !DataItem.AnythingIn(Loops(wpDataId), DataProvider.ProviderDefaultList, A, false))
                return "";
            return ((System.DateTime)DataItem.ValueAsDateTime(Loops(wpDataId), DataProvider.ProviderDefaultList, A)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
