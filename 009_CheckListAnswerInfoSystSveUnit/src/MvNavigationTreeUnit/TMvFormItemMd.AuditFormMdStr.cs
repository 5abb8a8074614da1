namespace MvNavigationTreeUnit
{
    public partial class TMvFormItemMd
    {
        /// <summary>The class name of the item's form model (ModelClassName), as a conversion gives the item another form.</summary>
        public string AuditFormMdStr
        {
            get { return FModelClassName; }
            set { FModelClassName = value ?? ""; }
        }
    }
}
