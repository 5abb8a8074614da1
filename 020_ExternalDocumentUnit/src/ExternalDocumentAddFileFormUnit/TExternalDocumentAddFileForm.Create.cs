/*
 * Owner-taking constructor of the add-file form, which only calls the base.
 */
namespace ExternalDocumentAddFileFormUnit
{
    public partial class TExternalDocumentAddFileForm
    {
        public TExternalDocumentAddFileForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }
}
