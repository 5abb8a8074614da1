// Stand-in for the maker's recent-files entry: one file of MruList, checked against the disk when it is made; it reports
// its date (LastModified) to each listener that subscribes, as the start page's row shows "-" until it is reported.
using System;
using System.ComponentModel;
using System.IO;

namespace Cyvevia.Storage.Mru
{
    public class MruFile : INotifyPropertyChanged
    {
        private bool FIsValid;
        private bool FValidating;

        public MruFile(string AFullName)
        {
            FileName = Path.GetFileName(AFullName);
            FilePath = Path.GetDirectoryName(AFullName);
            Description = Path.GetFileNameWithoutExtension(AFullName);
            FIsValid = File.Exists(AFullName);
            if (FIsValid)
                LastModified = File.GetLastWriteTime(AFullName);
        }

        private PropertyChangedEventHandler FPropertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                FPropertyChanged += value;
                if (FIsValid && value != null)
                    value(this, new PropertyChangedEventArgs("LastModified"));
            }
            remove { FPropertyChanged -= value; }
        }

        public string FileName { get; private set; }
        public string FilePath { get; private set; }
        public string Description { get; private set; }
        public DateTime LastModified { get; private set; }

        public bool IsValid
        {
            get { return FIsValid; }
            private set { FIsValid = value; OnPropertyChanged("IsValid"); }
        }

        public bool Validating
        {
            get { return FValidating; }
            private set { FValidating = value; OnPropertyChanged("Validating"); }
        }

        private void OnPropertyChanged(string AName)
        {
            PropertyChangedEventHandler LHandler = FPropertyChanged;
            if (LHandler != null)
                LHandler(this, new PropertyChangedEventArgs(AName));
        }
    }
}
