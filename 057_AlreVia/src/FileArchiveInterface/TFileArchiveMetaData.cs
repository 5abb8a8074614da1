/*
 * The nested helper am lets TFileArchiveMetaData be created through one shared object: it records
 * the type handle, and its virtual method builds an instance from a file name.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace FileArchiveInterface
{
    [TUnitName("FileArchiveInterface")]
    public partial class TFileArchiveMetaData : IDisposable
    {
        #region Nested type: am

        [ComVisible(false), CLSCompliant(false)]
        public partial class am : __na21253d601aa31a4612b438b
        {
            public am()
            {
                FInstanceTypeHandle = typeof(TFileArchiveMetaData).TypeHandle;
            }
            static am()
            {
                // pl is assigned before the TFileArchiveMetaData class constructor is forced to
                // run.
                pl = new am();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFileArchiveMetaData).TypeHandle);
            }

            /// <summary>
            /// The file name is passed through unchanged; the new object is returned typed as
            /// object.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string FileName)
            {
                var temp = new TFileArchiveMetaData(FileName);
                return temp;
            }
        }
        #endregion
    }
}
