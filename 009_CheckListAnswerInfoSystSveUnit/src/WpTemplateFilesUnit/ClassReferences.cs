/*
 * Marks a TWpTemplateFiles disposed: the virtual Dispose only sets Disposed_, and subclasses may
 * override it.
 */
namespace WpTemplateFilesUnit
{
    public partial class TWpTemplateFiles
    {
        public partial class fg
        {
            public static fg brv;
        }

        protected internal bool Disposed_;

        public virtual void Dispose()
        {
            Disposed_ = true;
        }
    }
}
