/*
 * The nested helper al records the TFileArchiveMetaDataItem type handle and creates items from a
 * directory name and a string of files, through one shared helper object.
 */
using Borland.Delphi;
using System.Runtime.InteropServices;
using System;

namespace FileArchiveInterface
{
    [TUnitName("FileArchiveInterface")]
    public partial class TFileArchiveMetaDataItem : IDisposable
    {
        #region Nested type: al

        [ComVisible(false), CLSCompliant(false)]
        public partial class al : __na21253d601aa31a4612b438b
        {
            public al()
            {
                FInstanceTypeHandle = typeof(TFileArchiveMetaDataItem).TypeHandle;
            }
            static al()
            {
                // pk holds the al instance before the TFileArchiveMetaDataItem class constructor
                // is forced.
                pk = new al();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFileArchiveMetaDataItem).TypeHandle);
            }

            /// <summary>
            /// Both strings reach the TFileArchiveMetaDataItem constructor unchanged.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string FileDirName, string FilesStr)
            {
                var temp = new TFileArchiveMetaDataItem(FileDirName, FilesStr);
                return temp;
            }
        }
        #endregion
    }
}
