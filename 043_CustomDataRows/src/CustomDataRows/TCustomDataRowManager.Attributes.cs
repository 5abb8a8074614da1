using RowAttributeUnit;
using RowUnit;

namespace CustomDataRows
{
    public abstract partial class TCustomDataRowManager
    {
        internal TRowAttributesMetaData FRowAttributesMetaData;

        /// <summary>
        /// The metadata of each attribute kind the manager's rows carry; metadata added here asks the manager through its notifier.
        /// </summary>
        public TRowAttributesMetaData RowAttributesMetaData
        {
            get
            {
                if (FRowAttributesMetaData == null)
                    FRowAttributesMetaData = new TRowAttributesMetaData(new TRowAttributeMetaDataNotifier(MetaDataNotify));
                return FRowAttributesMetaData;
            }
        }

        /// <summary>
        /// Answers attribute metadata: mdcGetRowManager gives this manager.
        /// </summary>
        internal void MetaDataNotify(IRowAttributeMetaData Sender, TRowAttributeMetaDataCommand Command, ref object Param)
        {
            if (Command == TRowAttributeMetaDataCommand.mdcGetRowManager)
                Param = this;
        }

        /// <summary>
        /// Calls aCallback(aOwner, attribute, aData) for the attribute with id aId of each row that has one, in row order,
        /// until the callback answers false.
        /// </summary>
        public void IterateAttributes(string aId, TIterateAttributeCallback aCallback, object aData, object aOwner)
        {
            for (TRow Row = GetNextRow(null); Row != null; Row = GetNextRow(Row))
            {
                TCustomDataRow DataRow = Row as TCustomDataRow;
                if (DataRow == null || DataRow.RowAttributes == null)
                    continue;
                IRowAttribute Attribute = DataRow.RowAttributes.ContainsId(aId);
                if (Attribute != null && !aCallback(aOwner, Attribute, aData))
                    break;
            }
        }
    }
}
