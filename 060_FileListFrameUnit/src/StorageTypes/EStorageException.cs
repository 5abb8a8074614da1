using System;
using Borland.Vcl;

namespace StorageTypes
{
    /// <summary>
    /// A failure of the document storage; where several entries failed, the list holds the
    /// exceptions gathered.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageTypes")]
    public partial class EStorageException : Exception
    {
        internal TObjectList FExceptions;

        public EStorageException() : base() { }

        public EStorageException(string Message) : base(Message) { }

        public EStorageException(string Message, TObjectList aList) : base(Message)
        {
            FExceptions = aList;
        }

        public EStorageException(string message, Exception innerException) : base(message, innerException) { }
    }
}
