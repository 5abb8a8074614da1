using System.Collections.Generic;
using RowAttributeUnit;

namespace KeyRatioRowAttributeUnit
{
    /// <summary>A key ratio a row manager's rows can be marked with: its term ("B1", "R2.1" ...) and its caption.</summary>
    [Borland.Delphi.TUnitName("KeyRatioRowAttributeUnit")]
    public class TKeyRatioItem
    {
        public string Term;
        public string Caption;
        /// <summary>Whether the user made the key ratio (not the template).</summary>
        public bool UserDefined;

        public TKeyRatioItem(string Term, string Caption, bool UserDefined)
        {
            this.Term = Term ?? "";
            this.Caption = Caption ?? "";
            this.UserDefined = UserDefined;
        }
    }

    /// <summary>
    /// The key ratio attribute's metadata of a row manager (attribute id "KeyRatioRowAttribute"): the key ratios its rows
    /// can be marked with, in their order.
    /// </summary>
    [Borland.Delphi.TUnitName("KeyRatioRowAttributeUnit")]
    public class TKeyRatioRowAttributeMetaData : TCustomRowAttributeMetaData
    {
        public const string cId = "KeyRatioRowAttribute";

        internal readonly List<TKeyRatioItem> FItems = new List<TKeyRatioItem>();

        public TKeyRatioRowAttributeMetaData() : base(cId)
        {
        }

        /// <summary>The row manager's key ratio metadata; with Create it is made when the row manager has none (else nil).</summary>
        public static TKeyRatioRowAttributeMetaData GetInstance(CustomDataRows.TCustomDataRowManager RowManager, bool Create)
        {
            TKeyRatioRowAttributeMetaData Result = RowManager.RowAttributesMetaData.get_MetaData(cId) as TKeyRatioRowAttributeMetaData;
            if (Result == null && Create)
            {
                Result = new TKeyRatioRowAttributeMetaData();
                RowManager.RowAttributesMetaData.AddMetaData(Result);
            }
            return Result;
        }

        public int KeyRatioItemsCount
        {
            get { return FItems.Count; }
        }

        public TKeyRatioItem get_KeyRatioItems(int Index)
        {
            return FItems[Index];
        }

        public void AddKeyRatioItem(TKeyRatioItem Item)
        {
            FItems.Add(Item);
        }

        public void InsertKeyRatioItem(TKeyRatioItem Item, int Index)
        {
            FItems.Insert(Index, Item);
        }

        public void DeleteKeyRatioItem(int Index)
        {
            FItems.RemoveAt(Index);
        }
    }
}
