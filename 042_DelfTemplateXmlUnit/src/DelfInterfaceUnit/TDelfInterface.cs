using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using DelfAddressUnit;
using DelfTypesUnit;

namespace DelfInterfaceUnit
{
    [TUnitName("DelfInterfaceUnit")]
    public enum TIterateMetadataState : byte
    {
        imsNext,
        imsNextField,
        imsStop,
        // The names the template manager uses: go into the node's children, or on to its next sibling.
        imsDeeper = imsNext,
        imsNextSibling = imsNextField
    }

    /// <summary>
    /// Called for each metadata node of a form; InEndless tells that the node is in a repeating
    /// section, InField that it is inside a field.
    /// </summary>
    [TUnitName("DelfInterfaceUnit")]
    public delegate TIterateMetadataState TIterateMetadataEvent(TMetaObj Meta, bool InEndless, bool InField, object Data);

    /// <summary>
    /// A form instance of a package: its root and its address.
    /// </summary>
    [TUnitName("DelfInterfaceUnit")]
    public class TFormInstanceObject
    {
        public string PackageId;
        public int RootId;
        public string FormId;
        public IDelfAddress DelfAddress;
    }

    [TUnitName("DelfInterfaceUnit")]
    public class TFormInstanceObjectList : Borland.Vcl.TObjectList
    {
        public TFormInstanceObjectList() : base(false)
        {
        }

        public new TFormInstanceObject get_Items(int Index)
        {
            return (TFormInstanceObject)base.get_Items(Index);
        }

        public new TFormInstanceObject this[int Index]
        {
            get { return get_Items(Index); }
        }
    }

    /// <summary>
    /// The Delphi side's way to the forms the form engine has open: the form instances of a
    /// package and the metadata (pages, endless sections, fields) of each.
    /// </summary>
    [TUnitName("DelfInterfaceUnit")]
    public partial class TDelfInterface
    {
        static TDelfInterface FInstance;
        readonly Dictionary<string, TDelfInterfaceStateSet> FStates = new Dictionary<string, TDelfInterfaceStateSet>();
        readonly TDelfStack FStack;

        public TDelfInterface()
        {
            FStack = new TDelfStack(this);
        }

        /// <summary>Commands put aside while the engine evaluates; they run when it has done.</summary>
        public TDelfStack Stack
        {
            get { return FStack; }
        }

        /// <summary>The states of the package's engine (empty for a package never set).</summary>
        public TDelfInterfaceStateSet GetDelfStates([In] string PackageId)
        {
            TDelfInterfaceStateSet Result;
            FStates.TryGetValue(PackageId ?? "", out Result);
            return Result;
        }

        /// <summary>Sets the states of the package's engine (the engine keeps them too); when no package evaluates any more, the commands put aside run.</summary>
        public void SetDelfStates([In] string PackageId, TDelfInterfaceStateSet States)
        {
            TDelfInterfaceStateSet OldStates = GetDelfStates(PackageId);
            FStates[PackageId ?? ""] = States;
            EngineInterface.StateChanged(PackageId, OldStates, States);
            if (!IsEvaluating())
                FStack.Execute();
        }

        internal bool IsEvaluating()
        {
            foreach (TDelfInterfaceStateSet S in FStates.Values)
                if ((S & TDelfInterfaceStateSet.disEvaluation) != 0)
                    return true;
            return false;
        }

        public static TDelfInterface GetInstance()
        {
            if (FInstance == null)
                FInstance = new TDelfInterface();
            return FInstance;
        }

        /// <summary>
        /// The form instances of the package under the root, form by form; the caller frees the
        /// list. A package that is not loaded has none.
        /// </summary>
        public TFormInstanceObjectList GetAllForms([In] string aPackageId, int ARootId, bool AIncludeHidden)
        {
            TFormInstanceObjectList Result = new TFormInstanceObjectList();
            DomKnow Engine = EngineApi.GetEngine(aPackageId);
            if (Engine == null)
                return Result;
            for (int FormNo = 0; FormNo < Engine.subNode.Length; FormNo++)
                foreach (int Inst in ((Form)Engine.subNode[FormNo]).instancesOf(ARootId))
                {
                    TFormInstanceObject F = new TFormInstanceObject();
                    F.PackageId = aPackageId;
                    F.RootId = ARootId;
                    F.FormId = DelfFormsUnit.TDelfForms.GetFormIdFromName(Engine.subNode[FormNo].name);
                    F.DelfAddress = TDelfAddressFactory.New(new TBinPathObj(aPackageId, ARootId, FormNo, -1, Inst, -1), true);
                    Result.Add(F);
                }
            return Result;
        }

        /// <summary>
        /// Calls Event for each page, endless section and field of the form at FormAddress, in the
        /// form's order: imsDeeper goes on into the node's children, imsNextSibling past them,
        /// imsStop ends the walk.
        /// </summary>
        public void IterateMetadata(TIterateMetadataEvent Event, IDelfAddress FormAddress, object Data)
        {
            Form F = TDelfAddressFactory.GetForm(FormAddress.BinPath);
            if (F != null)
                Iterate(Event, F, FormAddress.BinPath, -1, false, false, Data);
        }

        /// <summary>
        /// Lists in Msg.BinDataList (in place of what it held) the nodes right under the node at Msg.BinPath (the form's top
        /// when its Attribute is -1): sections (pages, groups, endless sections) as mmtClassStart,
        /// fields as mmtAttributeDef; the attributes of a node are not listed. False when the path
        /// names no form instance.
        /// </summary>
        public bool GetMetaData(TBinMsgArgObj Msg)
        {
            Form F = Msg.BinPath != null ? TDelfAddressFactory.GetForm(Msg.BinPath) : null;
            if (F == null || !F.hasInstance(Msg.BinPath.Root, Msg.BinPath.Instance))
                return false;
            Msg.BinDataList.Clear();
            foreach (Section Node in F.node)
            {
                if (Node.parent != Msg.BinPath.Attribute || Node.tag == Attr.TagAttr)
                    continue;
                TBinParamObj Param = new TBinParamObj();
                Param.Meta = new TMetaObj();
                Param.Meta.MetaTag = Node.tag == Group.TagField ? TMetaTag.mmtAttributeDef : TMetaTag.mmtClassStart;
                Param.Meta.BinPath = new TBinPathObj(Msg.BinPath.Package, Msg.BinPath.Root, Msg.BinPath.Form, Node.nodeNo, Msg.BinPath.Instance, Msg.BinPath.Row);
                Msg.BinDataList.Add(Param);
            }
            return true;
        }

        bool Iterate(TIterateMetadataEvent Event, Form F, TBinPathObj FormPath, int Parent, bool InEndless, bool InField, object Data)
        {
            foreach (Section Node in F.node)
            {
                if (Node.parent != Parent || Node.tag == Attr.TagAttr)
                    continue;
                TIterateMetadataState State = TIterateMetadataState.imsDeeper;
                TMetaTag Tag;
                if (GetMetaTag(Node.tag, out Tag))
                {
                    TMetaObj Meta = new TMetaObj();
                    Meta.MetaTag = Tag;
                    Meta.BinPath = new TBinPathObj(FormPath.Package, FormPath.Root, FormPath.Form, Node.nodeNo, FormPath.Instance, -1);
                    State = Event(Meta, InEndless, InField, Data);
                }
                if (State == TIterateMetadataState.imsStop)
                    return false;
                if (State == TIterateMetadataState.imsDeeper
                    && !Iterate(Event, F, FormPath, Node.nodeNo, InEndless || Node.tag == Group.TagEndless, InField || Node.tag == Group.TagField, Data))
                    return false;
            }
            return true;
        }

        static bool GetMetaTag(int NodeTag, out TMetaTag Tag)
        {
            switch (NodeTag)
            {
                case Group.TagPage:
                    Tag = TMetaTag.MetaPage;
                    return true;
                case Group.TagEndless:
                    Tag = TMetaTag.MetaEndless;
                    return true;
                case Group.TagField:
                    Tag = TMetaTag.MetaField;
                    return true;
                default:
                    Tag = TMetaTag.MetaPage;
                    return false;
            }
        }
    }
}
