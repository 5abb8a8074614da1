namespace ExternalDocumentDebugUnit
{
    /// <summary>
    /// The debug form's controls (its view, TExternalDocumentForm.dfm, makes them and joins their events) and the manager
    /// whose documents it lists.
    /// </summary>
    public partial class TExternalDocumentForm
    {
        public Borland.Vcl.TListBox ListBox;
        public Borland.Vcl.TEdit MetaDataEdit;
        public Borland.Vcl.TImage Image;
        public Borland.Vcl.TImage SmallImage;
        public Borland.Vcl.TButton AddButton;
        public Borland.Vcl.TButton UpdateButton;
        public Borland.Vcl.TButton DeleteButton;
        public Borland.Vcl.TButton OpenButton;
        public Borland.Vcl.TButton PrintButton;
        public Borland.Vcl.TButton MetaDataButton;

        internal ExternalDocumentUnit.TExternalDocumentManager ExternalDocumentManager;
    }
}
