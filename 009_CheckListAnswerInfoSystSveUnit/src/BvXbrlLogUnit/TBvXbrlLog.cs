/*
 * Writes timestamped one-line entries to a history text file in a folder under a system special
 * folder, and reads the file back as parsed line objects. The constructor resolves and creates the
 * folder and sets FActive, which gates every write. AddFile, ShowMessage and AskMessage all pass
 * their text through AddText. ShowMessage and AskMessage also show a dialog, and AskMessage logs
 * the user's answer. Callers normally reach one shared instance through GetInstance, which creates
 * it on first use.
 */
using System;
using System.Linq;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using CYVEVIAMessagesUnit;
using CyveviaSystemUtils;

namespace BvXbrlLogUnit
{
    [Borland.Delphi.TUnitName("BvXbrlLogUnit")]
    public class TBvXbrlLog
    {
        public const string cLogFile = "Digital inlämning - historik.txt";

        /// <summary>
        /// Created lazily by GetInstance; the constructor is public, so separately constructed
        /// instances do not share it.
        /// </summary>
        internal static TBvXbrlLog FInstance;

        /// <summary>
        /// True only when the special folder existed and ForceDirectories succeeded; while it is
        /// false, AddText and AddFile write nothing.
        /// </summary>
        internal bool FActive;

        internal string FPath;

        public static TBvXbrlLog GetInstance()
        {
            if (FInstance == null) FInstance = new TBvXbrlLog();
            return FInstance;
        }

        public TBvXbrlLog()
        {
            // Any failure while resolving or creating the folder is swallowed and leaves FActive
            // false, so logging is silently disabled.
            try
            {
                FPath = TFileUtils.GetSpecialFolder(26);
                if (SysUtils.DirectoryExists(FPath))
                {
                    // After this step FPath ends with a delimiter, so the log file name is
                    // appended to it directly.
                    FPath = SysUtils.IncludeTrailingPathDelimiter(FPath) + "Solritia Dalnovik SE\\Revision\\Logs\\";
                    FActive = SysUtils.ForceDirectories(FPath);
                }
            }
            catch (System.Exception)
            {
            }
        }

        public void AddText(string aText)
        {
            Text vText = null;
            if (FActive)
            {
                try
                {
                    // Opens in append mode when the file exists and creates it otherwise; each
                    // IOResult call reads and discards the pending I/O error code, so those errors
                    // are not reported.
                    Borland.Delphi.Units.System.AssignFile(ref vText, FPath + cLogFile);
                    try
                    {
                        if (SysUtils.FileExists(FPath + cLogFile))
                        {
                            Borland.Delphi.Units.System.Append(vText);
                            Borland.Delphi.Units.System.IOResult();
                        }
                        else
                        {
                            Borland.Delphi.Units.System.Rewrite(vText);
                            Borland.Delphi.Units.System.IOResult();
                        }
                        // Line breaks become spaces so each entry stays on one physical line,
                        // which LoadLogFile relies on to read one entry per line; CRLF is replaced
                        // first, so "a\r\nb" becomes "a b" rather than "a  b".
                        aText = StrUtils.ReplaceStr(aText, "\r\n", " ");
                        aText = StrUtils.ReplaceStr(aText, "\r", " ");
                        aText = StrUtils.ReplaceStr(aText, "\n", " ");
                        vText.WriteWideString(SysUtils.Format("%s -- %s", new object[] { SysUtils.FormatDateTime("yyyy-mm-dd hh:nn:ss", SysUtils.Now()), aText }), 0).WriteLn();
                        Borland.Delphi.Units.System.IOResult();
                    }
                    finally
                    {
                        // CloseFile runs even if the write throws, and the outer catch then
                        // discards the exception, so logging never fails the caller.
                        Borland.Delphi.Units.System.CloseFile(vText);
                        Borland.Delphi.Units.System.IOResult();
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Logs only the file name without its directory, and only when that file exists.
        /// </summary>
        public void AddFile(string aOrgno, string aFilename)
        {
            if (FActive)
            {
                try
                {
                    if (SysUtils.FileExists(aFilename))
                    {
                        AddText(SysUtils.Format("Insänd fil: %s", new object[] { SysUtils.ExtractFileName(aFilename)}));
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }

        public void ShowMessage(string aText)
        {
            AddText(aText);
            TMEPMessages.ErrMsg(TErrMsgKind.emsgInfo, 0, aText, "", "");
        }

        public bool AskMessage(string aText, string aAction = "")
        {
            bool vTemp;
            vTemp = TMEPMessages.AskMsg(0, aText, TAskMsgBtn.ambBtnYesNo, aAction) == TAskMsgResult.amrYes;
            // The answer marker is added before logging so the history records the choice; the
            // method returns true only for Yes.
            if (vTemp) aText += " [Ja]"; else aText += " [Nej]";
            AddText(aText);
            return vTemp;
        }

        /// <summary>
        /// Returns a new list on every call, empty when the file is missing; a read error is shown
        /// as an error dialog instead of being thrown. The method does not check FActive, so it
        /// reads any file that is present at FPath.
        /// </summary>
        public TObjectList LoadLogFile()
        {
            TBvXbrlLogLine vLogLine = null;
            int vInd = 0;
            TStringList vLines = null;
            TObjectList result = new TObjectList();
            if (SysUtils.FileExists(FPath + cLogFile))
            {
                try
                {
                    vLines = new TStringList();
                    try
                    {
                        vLines.LoadFromFile(FPath + cLogFile);
                        {
                            // The upper bound is made exclusive by incrementing stop, and the loop
                            // is skipped for an empty file.
                            int stop = vLines.Count - 1;
                            vInd = 0;
                            if (stop >= vInd)
                            {
                                stop++;
                                do
                                {
                                    vLogLine = new TBvXbrlLogLine();
                                    vLogLine.Parse(vLines[vInd]);
                                    result.Add(vLogLine);
                                    vInd++;
                                }
                                while (vInd != stop);
                            }
                        }
                    }
                    finally
                    {
                        vLines.Free();
                    }
                }
                catch (System.Exception vEx)
                {
                    TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 0, SysUtils.Format("Fel vid läsning av logfil %s. %s", new object[] { FPath + cLogFile, vEx.Message }), "", "");
                }
            }
            return result;
        }
    }
}
