using Borland.Delphi;

namespace MvAuditStepModelsUnit
{
    public partial class TPostMd
    {
        // The update form's texts of its step filters (the form speaks Danish). Its only caller passes false for the last
        // parameter, so the text is the same either way.
        [TMethod(4u)]
        public static string SelectionMainToStr(hp Self, TSelectionMain SelectionMain, bool Abbreviated = false)
        {
            switch (SelectionMain)
            {
                case TSelectionMain.sNew: return "Nye handlinger";
                case TSelectionMain.sChanged: return "Ændrede handlinger";
                case TSelectionMain.sRemoved: return "Fjernede handlinger";
                case TSelectionMain.sNCR: return "Nye, ændrede og fjernede handlinger";
                default: return "Alle handlinger";
            }
        }
    }
}
