/*
 * Declares the contract for managing template files: locating the template folder and adding,
 * updating or removing a template, with each call's isPrivate flag choosing which folder it
 * targets and each change reporting success as a bool.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using System.Runtime.InteropServices;

namespace IDelphiTemplateServiceUnit
{
    [TUnitName("IDelphiTemplateServiceUnit")]
    public interface IDelphiTemplateService
    {
        // Get folder path
        string GetTemplateFolder(bool isPrivate);

        // Add template
        bool AddTemplate(string templateFileName, bool isPrivate);

        // Update template
        bool UpdateTemplate(string templateFileName, bool isPrivate, [DefaultParameterValue("")] string newName);

        // Remove template
        bool RemoveTemplate(string templateFileName, bool isPrivate);
    }
}
