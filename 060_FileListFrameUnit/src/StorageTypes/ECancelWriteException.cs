/*
 * Declares an exception type derived from EStorageException whose constructors only pass their
 * arguments to the base, so any handler catching EStorageException also catches it.
 */
namespace StorageTypes {
    using Borland.Delphi;
    using Borland.Vcl;
    using System;
    using System.IO.Compression;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    
    
    [Borland.Delphi.TUnitNameAttribute("StorageTypes")]
    public class ECancelWriteException : EStorageException {
        /// <summary>
        /// Runs the class constructor of the StorageTypes unit class before this type is first
        /// used; RunClassConstructor does nothing if that constructor has already run.
        /// </summary>
        static ECancelWriteException() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StorageTypes.Units.StorageTypes).TypeHandle);
        }
        public ECancelWriteException(string Message) : 
                base(Message) {
        }
        
        public ECancelWriteException(string Message, Borland.Vcl.TObjectList aList) : 
                base(Message, aList) {
        }
        
        public ECancelWriteException() {
        }
        
        public ECancelWriteException(string message, System.Exception innerException) : 
                base(message, innerException) {
        }
    }
}
