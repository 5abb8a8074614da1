/*
 * Gives the document one user control handler, made on the first read of UserControlHandler and
 * then kept for every later read.
 */
namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        private UserControlHandlerUnit.TUserControlHandler FUserControlHandler;

        /// <summary>The document's control of what its users may do.</summary>
        public UserControlHandlerUnit.TUserControlHandler UserControlHandler
        {
            get
            {
                // Made only on first access, with this storage unit handed to it.
                if (FUserControlHandler == null)
                    FUserControlHandler = new UserControlHandlerUnit.TUserControlHandler(this);
                return FUserControlHandler;
            }
        }
    }
}
