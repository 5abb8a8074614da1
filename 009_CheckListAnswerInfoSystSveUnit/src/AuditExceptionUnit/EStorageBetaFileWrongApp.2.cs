/*
 * Declares a storage exception type whose four constructors only pass their arguments on to the
 * StorageTypes.EStorageException base, so it adds no state and differs from its base only by its
 * type.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

using Internal;

namespace AuditExceptionUnit
{
    [TUnitName("AuditExceptionUnit")]
    public partial class EStorageBetaFileWrongApp : StorageTypes.EStorageException
    {
        /// <summary>
        /// Runs the unit class's static constructor before this type is first used.
        /// </summary>
        static EStorageBetaFileWrongApp()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditExceptionUnit.Units.AuditExceptionUnit).TypeHandle);
        }

        public EStorageBetaFileWrongApp(string Message) : base(Message)
        {
        }

        public EStorageBetaFileWrongApp(string Message, Borland.Vcl.TObjectList aList) : base(Message, aList)
        {
        }

        public EStorageBetaFileWrongApp() : base()
        {
        }

        public EStorageBetaFileWrongApp(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
