namespace CustomDataRows
{
    public abstract partial class TCustomDataRowManager
    {
        /// <summary>The row manager's id (the balance sheet's, the income statement's ...), by which a template's row manager is matched to it.</summary>
        public string Id = "";

        public string Caption = "";

        /// <summary>The metadata of the template the row manager was made from; null when it came from none.</summary>
        public TemplateMetadataUnit.TTemplateMetadata TemplateMetaData;
    }
}
