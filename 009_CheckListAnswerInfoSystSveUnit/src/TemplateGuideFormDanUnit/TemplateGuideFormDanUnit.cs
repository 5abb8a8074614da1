using System.IO;
using Borland.Delphi;

namespace TemplateGuideFormDanUnit.Units
{
    /// <summary>
    /// Unit class of TemplateGuideFormDanUnit: runs the template guide on a document. The templates come from the template
    /// library (RePaths.GetTemplatesPath): an empty library is told to the user and the guide is not run.
    /// </summary>
    [TUnitName("TemplateGuideFormDanUnit")]
    public sealed class TemplateGuideFormDanUnit
    {
        static TemplateGuideTypeUnit.ITemplateGuide FGuide;

        /// <summary>The program's guide (its dialog), handed in at start.</summary>
        public static void SetInterface(TemplateGuideTypeUnit.ITemplateGuide AGuide)
        {
            FGuide = AGuide;
        }

        /// <summary>
        /// Runs the guide on the document; false when the library is empty, no guide is handed in, or the user cancels.
        /// </summary>
        public static bool ExecTemplateGuide(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, bool LockToNewestChartOfAccount, TemplateGuideTypeUnit.TCalledFromType CalledFromType, string TemplateName)
        {
            if (AuditStorageUnit == null)
                return false;
            string Library = RePaths.Units.RePaths.GetTemplatesPath(true);
            if (!Directory.Exists(Library) || Directory.GetFiles(Library).Length == 0)
            {
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.erInfo, 0, AuditAppRes.Properties.Resources.TemplateGuideFormDan_TemplateLibrayIsEmpty, "", "");
                return false;
            }
            return FGuide != null && FGuide.Execute(AuditStorageUnit, LockToNewestChartOfAccount, CalledFromType, TemplateName);
        }
    }
}
