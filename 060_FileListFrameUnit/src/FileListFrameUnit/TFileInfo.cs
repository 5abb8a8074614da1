/*
 * Holds what a file list knows about one file found by a directory search. The name, folder,
 * read-only flag and timestamp come from the search record at construction. The description, usage
 * flags, image state and storage metadata start at their defaults and are filled in later through
 * the settable properties. FilePath joins folder and name each time it is read rather than storing
 * the full path. Dispose frees the attached metadata at most once, so that object's lifetime ends
 * with this record's.
 */
using Borland.Delphi;
using Borland.Vcl;
using Sysutils = Borland.Vcl.Units.SysUtils;
using StorageTypes;

namespace FileListFrameUnit
{
    [Borland.Delphi.TUnitName("FileListFrameUnit")]
    public class TFileInfo : System.IDisposable
    {
        internal string FFileName;
        internal string FPath;
        internal bool FFileReadOnly;
        internal Borland.Delphi.TDateTime FTimeStamp;
        internal string FDescription;
        internal bool FInUse;
        internal bool FOkToRead;
        internal FileListFrameUnit.TFileInfoImageState FImageState;
        /// <summary>
        /// Freed by Dispose. The setter only stores a reference, so whatever object is held when
        /// Dispose runs is freed with this instance.
        /// </summary>
        internal StorageTypes.TStorageMetaData FMetaData;
        /// <summary>
        /// Guards Dispose so that a second call frees nothing.
        /// </summary>
        protected internal bool Disposed_;
        
        internal string GetFilePath()
        {
            // IncludeTrailingPathDelimiter adds a separator only when one is missing, so folder
            // C:\Data or C:\Data\ with name a.txt both give C:\Data\a.txt.
            string Result = Sysutils.IncludeTrailingPathDelimiter(this.FPath) + this.FFileName;
            return Result;
        }
        
        public TFileInfo(string aPath, Borland.Vcl.TSearchRec aSearchRec)
        {
            this.FPath = aPath;
            this.FFileName = aSearchRec.Name;
            // Attr is a bit set, and masking with faReadOnly keeps only that bit, so an attribute
            // value combining read-only with archive still yields true.
            this.FFileReadOnly = (aSearchRec.Attr & Borland.Vcl.Units.SysUtils.faReadOnly) != 0;
            // The search record's Time is a file-date integer and must be converted before it can
            // be used as a TDateTime.
            this.FTimeStamp = Sysutils.FileDateToDateTime(aSearchRec.Time);
        }
        
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                if (this.FMetaData != null)
                {
                    this.FMetaData.Free();
                }
                this.Disposed_ = true;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public string FileName
        {
            get
            {
                string result = this.FFileName;
                return result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public string Path
        {
            get
            {
                string result = this.FPath;
                return result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool FileReadOnly
        {
            get
            {
                bool result = this.FFileReadOnly;
                return result;
            }
            set
            {
                // Settable, so after construction the flag can differ from the attribute read from
                // the search record.
                this.FFileReadOnly = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public string FilePath
        {
            get
            {
                string result = this.GetFilePath();
                return result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public Borland.Delphi.TDateTime TimeStamp
        {
            get
            {
                Borland.Delphi.TDateTime result = this.FTimeStamp;
                return result;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public string Description
        {
            get
            {
                string result = this.FDescription;
                return result;
            }
            set
            {
                this.FDescription = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool InUse
        {
            get
            {
                bool result = this.FInUse;
                return result;
            }
            set
            {
                this.FInUse = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool OkToRead
        {
            get
            {
                bool result = this.FOkToRead;
                return result;
            }
            set
            {
                this.FOkToRead = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public FileListFrameUnit.TFileInfoImageState ImageState
        {
            get
            {
                FileListFrameUnit.TFileInfoImageState result = this.FImageState;
                return result;
            }
            set
            {
                this.FImageState = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public StorageTypes.TStorageMetaData MetaData
        {
            get
            {
                StorageTypes.TStorageMetaData result = this.FMetaData;
                return result;
            }
            set
            {
                this.FMetaData = value;
            }
        }
    }
}
