using System.Collections.Generic;
using Borland.Delphi;

namespace RowAttributeUnit
{
    /// <summary>
    /// A row manager's attribute metadata, one per attribute id; metadata added gets the manager's notifier.
    /// </summary>
    [TUnitName("RowAttributeUnit")]
    public class TRowAttributesMetaData
    {
        internal readonly List<IRowAttributeMetaData> FList = new List<IRowAttributeMetaData>();
        internal TRowAttributeMetaDataNotifier FNotifier;

        public TRowAttributesMetaData(TRowAttributeMetaDataNotifier aNotifier)
        {
            FNotifier = aNotifier;
        }

        /// <summary>
        /// The metadata of the given attribute id, or null.
        /// </summary>
        public IRowAttributeMetaData get_MetaData(string aId)
        {
            foreach (IRowAttributeMetaData MetaData in FList)
            {
                if (((TCustomRowAttributeMetaData)MetaData.GetInstance()).FId == aId)
                    return MetaData;
            }
            return null;
        }

        /// <summary>
        /// Adds the metadata (replacing metadata of the same id) and hands it the owner's notifier.
        /// </summary>
        public void AddMetaData(IRowAttributeMetaData aMetaData)
        {
            TCustomRowAttributeMetaData Instance = (TCustomRowAttributeMetaData)aMetaData.GetInstance();
            Instance.Notifier = FNotifier;
            IRowAttributeMetaData Old = get_MetaData(Instance.FId);
            if (Old != null)
                FList.Remove(Old);
            FList.Add(aMetaData);
        }
    }
}
