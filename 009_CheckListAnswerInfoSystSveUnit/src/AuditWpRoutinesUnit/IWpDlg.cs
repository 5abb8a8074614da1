using System.Collections.Generic;

namespace AuditWpRoutinesUnit
{
    /// <summary>
    /// The program's word-processor dialogs (062's AuditWpDlg, handed in at start): the modal preview
    /// of a word-processor model, and its pages rendered off screen.
    /// </summary>
    [Borland.Delphi.TUnitName("AuditWpRoutinesUnit")]
    public interface IWpDlg
    {
        void ShowDlg(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, WordProcessorModelUnit.TWordProcessorModel WpModel);
        List<string> GetWpPagesAsEmf(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, WordProcessorModelUnit.TWordProcessorModel WpModel);
    }
}
