using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using DelfAddressUnit;
using DelfTypesUnit;

namespace DelfInterfaceUnit
{
    [TUnitName("DelfInterfaceUnit")]
    public enum TIterateMetadataState : byte
    {
        imsNext,
        imsNextField,
        imsStop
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
        public IDelfAddress DelfAddress;
        public readonly List<TMetaObj> Metadata = new List<TMetaObj>();
    }

    [TUnitName("DelfInterfaceUnit")]
    public class TFormInstanceObjectList : Borland.Vcl.TObjectList
    {
        public TFormInstanceObjectList() : base(false)
        {
        }

        public new TFormInstanceObject this[int Index]
        {
            get { return (TFormInstanceObject)get_Items(Index); }
        }
    }

    /// <summary>
    /// The Delphi side's way to the forms the form engine has open: the form instances of a
    /// package and the metadata of each.
    /// </summary>
    [TUnitName("DelfInterfaceUnit")]
    public class TDelfInterface
    {
        static TDelfInterface FInstance;

        internal readonly List<TFormInstanceObject> FForms = new List<TFormInstanceObject>();

        public static TDelfInterface GetInstance()
        {
            if (FInstance == null)
                FInstance = new TDelfInterface();
            return FInstance;
        }

        /// <summary>
        /// The open forms of the package under the root; the caller frees the list, not the forms.
        /// </summary>
        public TFormInstanceObjectList GetAllForms([In] string aPackageId, int ARootId, bool AIncludeHidden)
        {
            TFormInstanceObjectList Result = new TFormInstanceObjectList();
            foreach (TFormInstanceObject F in FForms)
                if (F.PackageId == aPackageId && F.RootId == ARootId)
                    Result.Add(F);
            return Result;
        }

        /// <summary>
        /// Calls Event for each metadata node of the form at FormAddress until it answers imsStop.
        /// </summary>
        public void IterateMetadata(TIterateMetadataEvent Event, IDelfAddress FormAddress, object Data)
        {
            foreach (TFormInstanceObject F in FForms)
            {
                if (F.DelfAddress != FormAddress)
                    continue;
                foreach (TMetaObj M in F.Metadata)
                    if (Event(M, false, false, Data) == TIterateMetadataState.imsStop)
                        return;
            }
        }
    }
}
