/*
 * Dispose, which Free calls, only sets the Disposed_ flag, marking the selection list as disposed.
 */
namespace WpSelectionListUnit
{
    public partial class TWpSelectionList
    {
        public partial class ff
        {
            public static ff bru;
        }

        protected internal bool Disposed_;

        public virtual void Dispose()
        {
            Disposed_ = true;
        }
    }
}
