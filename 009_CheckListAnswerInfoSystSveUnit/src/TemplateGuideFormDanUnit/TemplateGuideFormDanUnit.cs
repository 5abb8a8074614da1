using System.IO;
using Borland.Delphi;

namespace TemplateGuideFormDanUnit.Units
{
    /// <summary>
    /// Unit class of TemplateGuideFormDanUnit: runs the template guide (TTemplateGuideFormDan) on a document. The templates
    /// come from the template library (RePaths.GetTemplatesPath): an empty library is told to the user and the guide is
    /// not run.
    /// </summary>
    [TUnitName("TemplateGuideFormDanUnit")]
    public sealed class TemplateGuideFormDanUnit
    {
        /// <summary>
        /// Runs the guide on the document; false when the library is empty or the user cancels. The guide offers the same
        /// choices whatever it is called for, and LockToNewestChartOfAccount and TemplateName (no caller gives them) change
        /// nothing.
        /// </summary>
        public static bool ExecTemplateGuide(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, bool LockToNewestChartOfAccount, TemplateGuideTypeUnit.TCalledFromType CalledFromType, string TemplateName)
        {
            if (AuditStorageUnit == null)
                return false;
            string Library = RePaths.Units.RePaths.GetTemplatesPath(true);
            if (!Directory.Exists(Library) || Directory.GetFiles(Library).Length == 0)
            {
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgInfo, 0, AuditAppRes.Properties.Resources.TemplateGuideFormDan_TemplateLibrayIsEmpty, "", "");
                return false;
            }
            return global::TemplateGuideFormDanUnit.TTemplateGuideFormDan.Execute(AuditStorageUnit);
        }
    }
}
