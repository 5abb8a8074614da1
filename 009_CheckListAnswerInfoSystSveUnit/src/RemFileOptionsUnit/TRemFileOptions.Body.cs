using System;
using System.Text;

namespace RemFileOptionsUnit
{
    /// <summary>
    /// What to clear when a file is made into a template (the template clear options dialog edits them; the
    /// storage unit keeps them as one metadata string, GetAsStringValue/LoadFromString).
    /// </summary>
    public partial class TRemFileOptions
    {
        public bool ClearNotesOnAuditSteps;
        public bool ClearStatusOnWorkPapers;
        public bool ClearAttachments;
        public bool ClearNotConnectedWpFiles;
        public bool ClearSigning;
        public bool ClearToPm;
        public bool ClearCheckList;
        public bool ClearInherentRisk_IfNotSR;
        public bool ClearInherentRisk_IfSR;
        public bool ClearControlRisk;
        public string Description = "";

        /// <summary>
        /// The options as "Name=Value" lines (flags 1 or 0, the description escaped so it stays on its line).
        /// </summary>
        public string GetAsStringValue()
        {
            StringBuilder S = new StringBuilder();
            Add(S, "ClearNotesOnAuditSteps", ClearNotesOnAuditSteps);
            Add(S, "ClearStatusOnWorkPapers", ClearStatusOnWorkPapers);
            Add(S, "ClearAttachments", ClearAttachments);
            Add(S, "ClearNotConnectedWpFiles", ClearNotConnectedWpFiles);
            Add(S, "ClearSigning", ClearSigning);
            Add(S, "ClearToPm", ClearToPm);
            Add(S, "ClearCheckList", ClearCheckList);
            Add(S, "ClearInherentRisk_IfNotSR", ClearInherentRisk_IfNotSR);
            Add(S, "ClearInherentRisk_IfSR", ClearInherentRisk_IfSR);
            Add(S, "ClearControlRisk", ClearControlRisk);
            S.Append("Description=").Append(Uri.EscapeDataString(Description ?? "")).Append("\r\n");
            return S.ToString();
        }

        /// <summary>
        /// Reads what GetAsStringValue wrote; an option the string does not name keeps its value (a new file's: none set).
        /// </summary>
        public void LoadFromString(string Value)
        {
            foreach (string Line in (Value ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int Eq = Line.IndexOf('=');
                if (Eq < 0)
                    continue;
                string Name = Line.Substring(0, Eq);
                string V = Line.Substring(Eq + 1);
                bool B = V == "1";
                switch (Name)
                {
                    case "ClearNotesOnAuditSteps": ClearNotesOnAuditSteps = B; break;
                    case "ClearStatusOnWorkPapers": ClearStatusOnWorkPapers = B; break;
                    case "ClearAttachments": ClearAttachments = B; break;
                    case "ClearNotConnectedWpFiles": ClearNotConnectedWpFiles = B; break;
                    case "ClearSigning": ClearSigning = B; break;
                    case "ClearToPm": ClearToPm = B; break;
                    case "ClearCheckList": ClearCheckList = B; break;
                    case "ClearInherentRisk_IfNotSR": ClearInherentRisk_IfNotSR = B; break;
                    case "ClearInherentRisk_IfSR": ClearInherentRisk_IfSR = B; break;
                    case "ClearControlRisk": ClearControlRisk = B; break;
                    case "Description": Description = Uri.UnescapeDataString(V); break;
                }
            }
        }

        static void Add(StringBuilder S, string Name, bool Value)
        {
            S.Append(Name).Append('=').Append(Value ? "1" : "0").Append("\r\n");
        }
    }
}
