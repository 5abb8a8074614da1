/*
 * Declares the plain data types shared by the model-view conversion code: small structs that carry
 * ids, XML nodes, addresses and destination models, plus the interfaces, delegates and enums used
 * by the model, endless-grid, loop-iterator, data-provider and control units. None of these
 * declarations holds logic, so callers fill the struct fields themselves and supply the behaviour
 * behind each interface and delegate.
 */
using System;
using System.Windows.Forms;


namespace MvConversionUnit
{
    /// <summary>
    /// Holds a single XML node reference in one value-type field.
    /// </summary>
    internal struct NodeRef 
    {
        public Borland.Vcl.IXMLNode Node;
    }
    /// <summary>
    /// Pairs an id string with the destination XML element it belongs to.
    /// </summary>
    internal struct IdElementPair 
    {
        public string Id;
        public Borland.Vcl.IXMLNode DestElem;
    }
    /// <summary>
    /// Has the same two fields as IdElementPair but is a separate type, so the two cannot be
    /// assigned to each other without copying fields.
    /// </summary>
    internal struct IdElementEntry 
    {
        public string Id;
        public Borland.Vcl.IXMLNode DestElem;
    }
    /// <summary>
    /// Groups the address, id, destination model and XML node for a model copy into one value
    /// passed as a unit.
    /// </summary>
    internal struct ModelCopyTarget
    {
        public MvModelUnit.IAddress Addr;
        public string Id;
        public MvModelUnit.TMd DestModel;
        public Borland.Vcl.IXMLNode Node;
    }
    /// <summary>
    /// Like ModelCopyTarget but keeps the class element and the child-model element as two separate
    /// nodes.
    /// </summary>
    internal struct ChildModelCopyTarget
    {
        public MvModelUnit.IAddress Addr;
        public string Id;
        public MvModelUnit.TMd DestModel;
        public Borland.Vcl.IXMLNode ClassElement;
        public Borland.Vcl.IXMLNode ChildModelElement;
    }
    internal struct HeaderCopyContext 
    {
        public string Id;
        public Borland.Vcl.IXMLNode DestElem;
        public Borland.Vcl.IXMLNode HeadLElem;
        public Borland.Vcl.IXMLNode Node;
        /// <summary>
        /// Flag carried with the id and the three XML nodes below; the struct holds no rule for how
        /// it is used.
        /// </summary>
        public bool AlwaysInsertHeader;
    }
}

namespace MvDataProviderItemUnit
{
    /// <summary>
    /// Init is passed alongside the section data text so a handler can tell the two kinds of call
    /// apart.
    /// </summary>
    public delegate void TSectionDataEvent(DataProviderItemInterfaceUnit.IDataProviderItem Sender, string SectionData, bool Init);



}
namespace MvEndlessControlUnit
{
    public delegate Boolean TDeleteEndlessRowEvent(Object Sender, int Row);
    /// <summary>
    /// Plain sequential values 0, 1 and 2 stored in a byte, not bit flags, so one variable holds
    /// only one option.
    /// </summary>
    public enum TEndlessOptions : byte{eoAllowDeleteRow, eoAllowInsertRow, eoAllowAddRow}
    public delegate void TGetCellFontEvent(Object Sender, int ACol, int ARow, Borland.Vcl.TFont AFont);
    public delegate void TImageClickedEvent(Object Sender, MvModelUnit.TTreeGridNode Node, int Row);
    public delegate void TInitProc(TMvEndless MvEndless);
    public delegate Int32 TMeasureRowEvent(Object Sender, int Row);
    public delegate Boolean TSpecialDrawCellEvent(Object Sender, int ACol, int ARow, Borland.Vcl.TRect ARect, Borland.Vcl.TGridDrawState AState);




}
namespace MvLoopIteratorUnit
{
    public enum TMvLoopType : byte
    {
        mvltError, mvltModelsInList, mvltRowsInGrid
    }
}
namespace MvModelUnit
{
    /// <summary>
    /// The Guid attribute gives the interface a fixed COM identity.
    /// </summary>
    [System.Runtime.InteropServices.Guid("883CAF29-3C1C-4905-ABB7-2F648926AD08")]
    public interface IAddress
    {
        void AddPath(string PathStr);
        void AddFirstPathIndex(string PathStr);
        void SetPath(string PathStr);
        string GetAsString();
        string GetAddressPathIndex(int I);
        bool ChildOf(IAddress Parent);
        IAddress GetOwnerAddress();
        int PathIndexCount();
        int GetRow();
    }
    public interface IMvExtender
    {
        string GetUniqueId();
        void Init(TMd Md);
        Object GetAsObject();
        void Save(Borland.Vcl.IXMLNode ParentElement);
        void Load(Borland.Vcl.IXMLNode ParentElement);
    }
    /// <summary>
    /// Produces new IMvExtender instances through New.
    /// </summary>
    public interface IMvExtenderFactory
    {
        IMvExtender New();
    }
    [System.Runtime.InteropServices.Guid("B016F350-A694-4766-8319-667860AAB862")]
    public interface IObserverMessage
    {
        TObserverEvent GetEvent();
        IAddress GetAddress();
        string GetMsgStr();
    }
    [System.Runtime.InteropServices.Guid("C4936555-99E6-4ED3-8C48-79F97F69C787")]
    public interface IReadMdFilter
    {
        bool SkipReadMd(string ClassName);
    }
    internal enum TCrLf : byte
    {
        clCr, clLf, clCrLf
    }
    public delegate Borland.Vcl.TCheckBoxState TGetBoolStateEvent(TBoolMd Md);
    public delegate bool TGetBoolValueEvent(TBoolMd Md);
    public delegate Borland.Delphi.TDateTime TGetDateValueEvent(TDateMd Md);
    public delegate bool TGetDefinedEvent(TFldMd Md);
    public delegate double TGetFloatValueEvent(TFloatMd Md);
    public delegate int TGetIntValueEvent(TIntMd Md);
    public delegate string TGetStrValueEvent(TStrMd Md);
    public delegate void TModelChangeEvent(TMd Md);
    public enum TModelStatus : byte{msLoading}
    /// <summary>
    /// Numbered 0 to 4 in order, unlike the flag enum below, so a value here maps to its flag as 1
    /// shifted left by the value: ndoOpen (3) gives 8.
    /// </summary>
    public enum TNodeDrawOption : byte{ndoTop, ndoBottom, ndoRight, ndoOpen, ndoClosed}
    [Serializable, Flags]
    public enum TNodeDrawOptions : byte{ndoTop=1, ndoBottom=2, ndoRight=4, ndoOpen=8, ndoClosed=16}
    /// <summary>
    /// Eight events numbered 0 to 7 in declaration order, stored in a byte.
    /// </summary>
    public enum TObserverEvent : byte{oeChanged, oeAddRow, oeDeleteRow, oeInsertRow, oeMoved, oeClear, oeInsert, oeDelete}
    public delegate TTreeGridNode TOnCreateTreeGridNode(RowUnit.TCustomRowManager aRowManager);
    public delegate void TOnNodeCollapsedExpanded(TTreeGridNode Node);
    /// <summary>
    /// Receives the new bool and the three-state check box state together.
    /// </summary>
    public delegate void TSetBoolValueEvent(TBoolMd Md, bool Value, Borland.Vcl.TCheckBoxState State);
    public delegate void TSetDateValueEvent(TDateMd Md, Borland.Delphi.TDateTime Value);
    public delegate void TSetDefinedEvent(TFldMd Md, bool Value);
    public delegate void TSetFloatValueEvent(TFloatMd Md, double Value);
    public delegate void TSetIntValueEvent(TIntMd Md, int Value);
    public delegate void TSetStrValueEvent(TStrMd Md, string Value);
    public enum TTreeGridSelectionOption : byte{tgsoNone, tgsoMulti, tgsoExtendedMulti}


}

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// Converts model text into the text shown in the UI; the delegate below converts in the
    /// reverse direction.
    /// </summary>
    public delegate String TConvertMdTextToUiTextEvent(String ModelText);
    public delegate String TConvertUiTextToMdTextEvent(String UiText);
    public delegate void TDateMvEditError(Object Sender, MvModelUnit.TDateMd Md);
    public enum TMemoOption : byte{moDblClickShowEditForm}
    public delegate void TMvStrPickerBtnClick(Object Sender, MvModelUnit.TStrMd Md);
}
