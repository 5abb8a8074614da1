/*
 * Keeps a filtered, optionally sorted list of template metadata read from a template path, and
 * exposes it as two description lists plus a selected index. UpdateMetadataList is where the list
 * is rebuilt. It asks TTemplateManager.GetTemplateList for entries that match the path, mask,
 * type, law-of value and kind, drops entries whose state is not in TemplateStates, then runs the
 * filter and sort callbacks before refilling Items and ItemsNet. ItemIndex points into the
 * metadata list and both item lists at once, because all three are filled in the same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using SortedObjectListUnit;

using TemplateMetadataUnit;
using TemplateComboBoxUnit;

namespace TemplateListUnit
{
    [Borland.Delphi.TUnitName("TemplateListUnit")]
    public class TTemplateList : IDisposable
    {
        internal string FTemplateFileMask;
        internal string FTemplateType;
        internal string FTemplateFilePath;
        internal string FTemplateLawOf;
        internal TTemplateKind FTemplateKind;
        internal TTemplateStates FTemplateStates;
        /// <summary>
        /// Holds the TTemplateMetadata entries behind Items and ItemsNet; it is freed in Dispose.
        /// </summary>
        internal TObjectList FMetaDataList;
        /// <summary>
        /// Comparison used by QuickSort; when it is null, UpdateMetadataList keeps the order left
        /// by the query and the filter callback.
        /// </summary>
        internal TCompareEvent FOnSortTemplateMetaData;
        internal TFilterTemplateMetaDataEvent FOnFilterTemplateMetaData;
        /// <summary>
        /// Strings-only copy of the descriptions, kept in step with FItems, which also carries each
        /// metadata object.
        /// </summary>
        internal List<string> FItemsNet;
        internal Borland.Vcl.TStrings FItems;
        /// <summary>
        /// Index into FMetaDataList, FItems and FItemsNet alike; -1 means nothing is selected.
        /// </summary>
        internal int FItemIndex;
        /// <summary>
        /// Set once Dispose has run, so a later call frees nothing again.
        /// </summary>
        protected internal bool Disposed_;

        // This setter exists to provide an easy way to manually update the template path
        internal void SetTemplateFilePath(string Value)
        {
            // Assigning the path rebuilds the list at once, which resets ItemIndex to the first
            // entry or to -1.
            FTemplateFilePath = Value;
            UpdateMetadataList("");
        }
        internal TTemplateMetadata GetTemplateSelectedMetadata()
        {
            TTemplateMetadata result;
            // ItemIndex is set without a range check, so -1 or an index left over from a longer
            // list yields null here instead of an exception.
            if ((ItemIndex >= 0) && (ItemIndex < FMetaDataList.Count))
            {
                result = (TTemplateMetadata)FMetaDataList[ItemIndex];
            }
            else
            {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Sorts FMetaDataList[L..R] in place using FOnSortTemplateMetaData, which must not be
        /// null; UpdateMetadataList checks this before calling.
        /// </summary>
        internal void QuickSort(int L, int R)
        {
            int I, J, P;
            do {
                I = L;
                J = R;
                // P is the index of the pivot entry, not a copy of it, so when a swap moves the
                // pivot, P has to move with it. For L=0 and R=5 the pivot starts at index 2.
                P = (L + R) >> 1;
                do {
                    while (FOnSortTemplateMetaData(FMetaDataList[I], FMetaDataList[P]) < 0) I++;
                    while (FOnSortTemplateMetaData(FMetaDataList[J], FMetaDataList[P]) > 0) J--;
                    if (I <= J) {
                        FMetaDataList.Exchange(I, J);
                        // The pivot was one of the two swapped entries, so P follows it to its new
                        // index and later comparisons still use the same element.
                        if (P == I)
                        {
                            P = J;
                        }
                        else if (P == J)
                        {
                            P = I;
                        }
                        I++;
                        J--;
                    }
                } while (I <= J);
                if (L < J) QuickSort(L, J);
                L = I;
            } while (I < R);
        }
        /// <summary>
        /// Defaults to file kind, accepts both system and user states, starts with empty lists and
        /// no selection; path, mask, type and law-of stay null until set.
        /// </summary>
        public TTemplateList()
        {
            FItems = new Borland.Vcl.TStringList();
            FItemsNet = new List<string>();
            FTemplateKind = TTemplateKind.tkFile;
            FTemplateStates = TTemplateStates.tsSystem | TTemplateStates.tsUser;
            FMetaDataList = new TObjectList();
            FItemIndex = -1;
        }

        /// <summary>
        /// Copies settings, callbacks and item lists from aSource. The copy gets its own metadata
        /// list, filled with CreateCopy of each source entry.
        /// </summary>
        public TTemplateList(TTemplateList aSource, TAssignOptions Options = TAssignOptions.ao_None)
        {
            FTemplateFileMask = aSource.TemplateFileMask;
            FTemplateType = aSource.TemplateType;
            FTemplateFilePath = aSource.TemplateFilePath;
            FTemplateLawOf = aSource.TemplateLawOf;
            FTemplateKind = aSource.TemplateKind;
            FTemplateStates = aSource.TemplateStates;
            FOnSortTemplateMetaData = aSource.get_OnSortTemplateMetaData();
            FOnFilterTemplateMetaData = aSource.get_OnFilterTemplateMetaData();
            FItems = new Borland.Vcl.TStringList();
            // Assign fills the new string list with the source's descriptions and their attached
            // objects.
            FItems.Assign(aSource.FItems);
            FItemsNet = new List<string>(aSource.FItemsNet.Count);
            for (int i = 0; i <= aSource.FItemsNet.Count - 1; i++) {
                FItemsNet.Add(aSource.FItemsNet[i]);
            }

            FTemplateKind = aSource.FTemplateKind;
            FTemplateStates = aSource.FTemplateStates;
            FMetaDataList = new TObjectList();
            for (int i = 0; i <= aSource.FMetaDataList.Count - 1; i++) {
                FMetaDataList.Add(((TTemplateMetadata)aSource.FMetaDataList[i]).CreateCopy());
            }

            // The selection index is taken over unchanged; it still lines up because the copied
            // lists keep the source's order.
            FItemIndex = aSource.FItemIndex;
        }
        
        public virtual void Dispose()
        {
            // Once Disposed_ is set, a repeated call does nothing.
            if (Disposed_ == false)
            {
                FItems.Free();
                FMetaDataList.Free();
                Disposed_ = true;
            }
        }
	
        /// <summary>
        /// Rebuilds the list from scratch and drops any earlier entries and selection;
        /// OldestAppVersion is handed to TTemplateManager.GetTemplateList unchanged.
        /// </summary>
        public void UpdateMetadataList(string OldestAppVersion = "")
        {
            FMetaDataList.Clear();
            TemplateManagerUnit.TTemplateManager.GetTemplateList(
                FTemplateFilePath, FTemplateFileMask, FTemplateType, FTemplateLawOf, TemplateKind, FMetaDataList, OldestAppVersion);
            // Walks backwards so that Delete does not shift entries that have not been checked
            // yet.
            for (int I = FMetaDataList.Count - 1; I >= 0; I--)
            {
                TemplateXml.TTemplateState State = ((TTemplateMetadata)FMetaDataList[I]).State;
                // Each state value picks one bit of TemplateStates: a state with value 2 is kept
                // only if bit 1<<2 = 4 is set. Values of 8 or more are always dropped, so the
                // shift never goes past bit 7.
                if ((int)State >= 8 || ((int)FTemplateStates & (1 << (int)State)) == 0)
                {
                    FMetaDataList.Delete(I);
                }
            }
            if (FOnFilterTemplateMetaData != null)
            {
                // The callback gets the list itself and may remove or reorder entries before
                // sorting.
                FOnFilterTemplateMetaData(FMetaDataList);
            }
            // Sorting is skipped for an empty list, because QuickSort(0, -1) would still compare
            // entry 0.
            if (FOnSortTemplateMetaData != null && FMetaDataList.Count > 0)
            {
                QuickSort(0, FMetaDataList.Count - 1);
            }
            // Both item lists are refilled in the final list order, so an index into either one
            // matches FMetaDataList.
            Items.Clear();
            ItemsNet.Clear();
            for (int I = 0; I <= FMetaDataList.Count - 1; I++)
            {
                TTemplateMetadata Data = (TTemplateMetadata)FMetaDataList[I];
                Items.AddObject(Data.Description, Data);
                ItemsNet.Add(Data.Description);
            }
            // A rebuild that finds entries always selects the first one and replaces any earlier
            // selection.
            if (Items.Count > 0)
            {
                ItemIndex = 0;
            } 
            else 
            {
                ItemIndex = -1;
            }
        }
        // Sets the selected item to the desired filename and returns if it was found.
        public bool SelectFileName(string FileName)
        {
            // The first pass compares full names case-insensitively. ItemIndex stays unchanged
            // when neither pass finds a match.
            bool Result = false;
            for (int I = 0; I <= FMetaDataList.Count - 1; I++)
            {
                if (Borland.Vcl.Units.SysUtils.AnsiSameText(FileName, ((TTemplateMetadata)FMetaDataList[I]).Filename))
                {
                    ItemIndex = I;
                    Result = true;
                    return Result;
                }
            }

            // Try again but this time ignore Path's (sometimes the TemplateFilePath differs for the same file)
            FileName = Borland.Vcl.Units.SysUtils.ExtractFileName(FileName);
            // The second pass compares name parts only, so a request for dir1\x.tpl matches a
            // stored dir2\X.TPL. The first such entry wins.
            for (int I = 0; I <= FMetaDataList.Count - 1; I++)
            {
                if (Borland.Vcl.Units.SysUtils.AnsiSameText(FileName, Borland.Vcl.Units.SysUtils.ExtractFileName(((TTemplateMetadata)FMetaDataList[I]).Filename)))
                {
                    ItemIndex = I;
                    Result = true;
                    break;
                }
            }
            return Result;
        }

        #region Properties

        [Browsable(false)]
        public string TemplateFilePath
        {
            get
            { 
                return FTemplateFilePath;
            }
            set
            {
                SetTemplateFilePath(value);
            }
        }
        /// <summary>
        /// Returns the list itself; Items and ItemsNet are refreshed only by UpdateMetadataList.
        /// </summary>
        [Browsable(false)]
        public TObjectList TemplateMetaDataList
        {
            get
            { 
                return FMetaDataList;
            }
        }
        /// <summary>
        /// Null whenever ItemIndex lies outside the metadata list.
        /// </summary>
        [Browsable(false)]
        public TTemplateMetadata TemplateSelectedMetadata
        {
            get
            { 
                return GetTemplateSelectedMetadata();
            }
        }
        /// <summary>
        /// Mask, type, law-of, kind and state settings are read only by UpdateMetadataList, so
        /// setting them does not refresh the list.
        /// </summary>
        [Browsable(false)]
        public string TemplateFileMask
        {
            get
            { 
                return FTemplateFileMask;
            }
            set
            {
                FTemplateFileMask = value;
            }
        }
        [Browsable(false)]
        public string TemplateType
        {
            get
            { 
                return FTemplateType;
            }
            set
            {
                FTemplateType = value;
            }
        }
        [Browsable(false)]
        public string TemplateLawOf
        {
            get
            { 
                return FTemplateLawOf;
            }
            set
            {
                FTemplateLawOf = value;
            }
        }
        [Browsable(false)]
        public TTemplateKind TemplateKind
        {
            get
            { 
                return FTemplateKind;
            }
            set
            {
                FTemplateKind = value;
            }
        }
        [Browsable(false)]
        public TTemplateStates TemplateStates
        {
            get
            { 
                return FTemplateStates;
            }
            set
            {
                FTemplateStates = value;
            }
        }
        /// <summary>
        /// No range check; an out-of-range value makes TemplateSelectedMetadata return null.
        /// </summary>
        [Browsable(false)]
        public int ItemIndex
        {
            get
            { 
                return FItemIndex;
            }
            set
            {
                FItemIndex = value;
            }
        }
        [Browsable(false)]
        public Borland.Vcl.TStrings Items
        {
            get
            { 
                return FItems;
            }
        }
        [Browsable(false)]
        public List<string> ItemsNet
        {
            get
            { 
                return FItemsNet;
            }
        }
        /// <summary>
        /// Synchronized locks on this instance, so for one list these accessors and the event
        /// accessors below never run at the same time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCompareEvent get_OnSortTemplateMetaData()
        {
            return FOnSortTemplateMetaData;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSortTemplateMetaData(TCompareEvent Value)
        {
            FOnSortTemplateMetaData = Value;
        }
        /// <summary>
        /// Holds a single handler. Add replaces any earlier handler instead of combining them, and
        /// remove clears it only when given the same delegate.
        /// </summary>
        [Browsable(false)]
        public event TCompareEvent OnSortTemplateMetaData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                FOnSortTemplateMetaData = value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnSortTemplateMetaData == value)
                {
                    FOnSortTemplateMetaData = null;
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TFilterTemplateMetaDataEvent get_OnFilterTemplateMetaData()
        {
            return FOnFilterTemplateMetaData;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFilterTemplateMetaData(TFilterTemplateMetaDataEvent Value)
        {
            FOnFilterTemplateMetaData = Value;
        }
        /// <summary>
        /// Follows the same single-handler rule as OnSortTemplateMetaData.
        /// </summary>
        [Browsable(false)]
        public event TFilterTemplateMetaDataEvent OnFilterTemplateMetaData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                FOnFilterTemplateMetaData = value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnFilterTemplateMetaData == value)
                {
                    FOnFilterTemplateMetaData = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Passed to the copy constructor; ao_None is its only value.
        /// </summary>
        public enum TAssignOptions : byte
        {
            ao_None = 0
        }
    }
}
