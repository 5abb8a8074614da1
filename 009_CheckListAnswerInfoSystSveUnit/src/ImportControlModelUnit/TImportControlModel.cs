using System.Collections.Generic;
using ISieImportControlServiceUnit;

namespace ImportControlModelUnit
{
    /// <summary>
    /// The document's import control: the imports of accounting data (SIE, SAF-T) with what their checks found, which the
    /// import control view shows and the import control printout prints.
    /// </summary>
    [Borland.Delphi.TUnitName("ImportControlModelUnit")]
    public class TImportControlModel : CYVEVIAModelUnit.TMEPModel
    {
        public TImportControlModel(DataModelTypes.IMEPModelManager ModelManager) : base(ModelManager)
        {
            ImportHistory = new List<IImportHistory>();
        }

        /// <summary>The imports, earliest first.</summary>
        public List<IImportHistory> ImportHistory { get; private set; }
    }
}
