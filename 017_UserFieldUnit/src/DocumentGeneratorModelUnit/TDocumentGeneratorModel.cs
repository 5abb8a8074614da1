using Borland.Delphi;
using CYVEVIAModelUnit;
using DGDStreamUnit;
using DocumentGeneratorModelManagerUnit;
using TorvaVio;

namespace DocumentGeneratorModelUnit
{
    /// <summary>
    /// A document generator template of a storage unit: its identifier and title, its content (the DGD stream), and
    /// whether the documents made from it are compiled anew (DoNotCompile).
    /// </summary>
    [TUnitName("DocumentGeneratorModelUnit")]
    public partial class TDocumentGeneratorModel : TMEPModel
    {
        internal int FIdentifier;
        internal string FTitle = "";
        internal bool FDoNotCompile;
        internal TDGDStream FDGDStream = new TDGDStream();

        public TDocumentGeneratorModel(TDocumentGeneratorModelManager aModelManager, int aIdentifier) : base(aModelManager)
        {
            FIdentifier = aIdentifier;
        }

        public TMEPModelManager ModelManager
        {
            get { return FModelManager as TMEPModelManager; }
        }

        public int Identifier
        {
            get { return FIdentifier; }
        }

        public string Title
        {
            get { return FTitle; }
            set { FTitle = value; }
        }

        public bool DoNotCompile
        {
            get { return FDoNotCompile; }
            set { FDoNotCompile = value; }
        }

        public TDGDStream DGDStream
        {
            get { return FDGDStream; }
        }

        /// <summary>
        /// Takes over the other template's title and content; the identifier and the DoNotCompile flag stay this
        /// template's own (the audit conversion copies the flag itself after Assign).
        /// </summary>
        public void Assign(TDocumentGeneratorModel Source)
        {
            FTitle = Source.FTitle;
            FDGDStream.Assign(Source.FDGDStream);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
