// Stand-in for the maker's recent-files entry: one file of MruList, checked against the disk on Validate.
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

        public event PropertyChangedEventHandler PropertyChanged;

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
            PropertyChangedEventHandler LHandler = PropertyChanged;
            if (LHandler != null)
                LHandler(this, new PropertyChangedEventArgs(AName));
        }
    }
}
