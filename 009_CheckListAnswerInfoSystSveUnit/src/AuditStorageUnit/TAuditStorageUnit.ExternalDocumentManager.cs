namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>The files attached to the document: the external document manager of its storage unit.</summary>
        public ExternalDocumentUnit.TExternalDocumentManager ExternalDocumentManager
        {
            get { return (ExternalDocumentUnit.TExternalDocumentManager)FStorageUnit.InsertModelManager(typeof(ExternalDocumentUnit.TExternalDocumentManager)); }
        }
    }
}
