/*
 * Wraps the shared TMEPSettings for one group: each key is stored in the user's file as
 * GroupIdent.Ident under the group's section. Writes queue in FPending and go out at once, except
 * inside BeginUpdate, when the outermost EndUpdate writes them all. Reads go straight to the file,
 * so queued writes are not seen until then.
 */
using System.Collections.Generic;
using Borland.Delphi;
using CYVEVIASettingsUnit;

namespace CyveviaSettingsGroupUnit
{
    /// <summary>
    /// The settings group stored in the user's settings (TMEPSettings), in the section Section, its keys prefixed by the
    /// group's ident. Between BeginUpdate and EndUpdate the writes are kept and stored together at EndUpdate.
    /// </summary>
    [TUnitName("CyveviaSettingsGroupUnit")]
    public class TCyveviaSettingsGroup : ICyveviaSettingsGroup
    {
        readonly string FSection;
        readonly string FGroupIdent;
        int FUpdateCount;
        readonly List<KeyValuePair<string, string>> FPending = new List<KeyValuePair<string, string>>();

        public TCyveviaSettingsGroup(string Section, string GroupIdent)
        {
            FSection = Section;
            FGroupIdent = GroupIdent;
        }

        string Key(string Ident)
        {
            // For group ident "MainForm" and Ident "Width" the key is "MainForm.Width".
            return FGroupIdent + "." + Ident;
        }

        void Write(string Ident, string Value)
        {
            FPending.Add(new KeyValuePair<string, string>(Key(Ident), Value));
            if (FUpdateCount == 0)
                Flush();
        }

        void Flush()
        {
            TMEPSettings Settings = TMEPSettings.GetInstance();
            // Each WriteString reloads and rewrites the file. Entries go out in queued order, so a
            // repeated key ends with its last value.
            foreach (KeyValuePair<string, string> P in FPending)
                Settings.WriteString(FSection, P.Key, P.Value, false);
            FPending.Clear();
        }

        public void BeginUpdate()
        {
            FUpdateCount++;
        }

        public void EndUpdate()
        {
            // Nested BeginUpdate calls only add to the count; only the call that brings it back to
            // zero flushes.
            if (--FUpdateCount == 0)
                Flush();
        }

        public int ReadInteger(string Ident, int Default)
        {
            return TMEPSettings.GetInstance().ReadInteger(FSection, Key(Ident), Default, false);
        }

        public void WriteInteger(string Ident, int Value)
        {
            Write(Ident, Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public bool ReadBool(string Ident, bool Default)
        {
            return TMEPSettings.GetInstance().ReadBool(FSection, Key(Ident), Default, false);
        }

        public void WriteBool(string Ident, bool Value)
        {
            Write(Ident, Value ? "1" : "0");
        }
    }
}
