/*
 * Declares the contract for a file-selection dialog. Setter methods configure the starting path,
 * the filters and the visible controls before ShowDialog runs it. Getters then report whether a
 * file was chosen, its full path and any new default path, and Free releases the implementation.
 */
using System.Runtime.InteropServices;

namespace SieFileSelectionUnit
{
    [Borland.Delphi.TUnitName("SieFileSelectionUnit")]
    public interface ISieFileSelection
    {
        void SetPath(string Value);
        void SetWantedSieFileCreationProgramsLookAtFileExtension([In] TSieFileCreationProgramsWhenLookingAtFileExtension AWantedSieFileCreationProgramsLookAtFileExtension);
        void SetWantedOrgRegNo(string Value);
        void SetAlwaysFilterWantedOrgRegNo(bool value);
        void SetWantedSieTypes([In] SieReaderTypesUnit.TSetOfSieTypes AWantedSieTypes);
        void SetShowWantedSieTypesAsDefault(bool value);
        void SetShowSieTypeSelectionComboBox(bool value);
        void SetShowMakeDefaultPathButton(bool value);
        void ShowDialog();
        string GetNewDefaultPath();
        bool GetUserChosedAFile();
        string GetFileNameInclusivePath();
        void Free();
    }
}
