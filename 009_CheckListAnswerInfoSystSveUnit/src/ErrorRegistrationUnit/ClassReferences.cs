/*
 * Dispose only sets the Disposed_ flag; nested fm holds one static field, bsb, of its own type.
 */
namespace ErrorRegistrationUnit
{
    public partial class TRegisterErrorSeeker
    {
        public partial class fm
        {
            public static fm bsb;
        }

        protected internal bool Disposed_;

        public virtual void Dispose()
        {
            Disposed_ = true;
        }
    }
}
