namespace AuditExceptionUnit
{
    /// <summary>A storage file that is protected by a password was opened without the right one.</summary>
    public partial class EStorageWrongPassword
    {
        public partial class MetaEStorageWrongPassword
        {
            public static MetaEStorageWrongPassword Instance;
        }

        public EStorageWrongPassword(string Message) : base(Message)
        {
        }

        public EStorageWrongPassword(string Message, Borland.Vcl.TObjectList aList) : base(Message, aList)
        {
        }

        public EStorageWrongPassword() : base()
        {
        }

        public EStorageWrongPassword(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
