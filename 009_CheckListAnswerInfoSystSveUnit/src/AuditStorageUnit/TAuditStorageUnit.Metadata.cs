namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>The id of the document's metadata model ("file-version", "BETA" ...), directly under the models' root.</summary>
        public const string cMetadataModelId = "metadata";

        /// <summary>
        /// The document's metadata model; an empty one is put under the models' root when the document has none.
        /// </summary>
        public MvModelUnit.TMd GetMetadataModel()
        {
            if (FModelManager.Model == null)
                FModelManager.Model = new MvModelUnit.TMd("root");
            MvModelUnit.TMd Result = FModelManager.Model.FindModel(cMetadataModelId, false);
            if (Result == null)
                Result = FModelManager.Model.AddModel(new MvModelUnit.TMd(cMetadataModelId), true);
            return Result;
        }
    }
}
