using Borland.Delphi;

namespace CyveviaSettingsGroupUnit
{
    /// <summary>A group of the user's settings (a form's size and state, ...) read and written together.</summary>
    [TUnitName("CyveviaSettingsGroupUnit")]
    public interface ICyveviaSettingsGroup
    {
        void BeginUpdate();
        void EndUpdate();
        int ReadInteger(string Ident, int Default);
        void WriteInteger(string Ident, int Value);
        bool ReadBool(string Ident, bool Default);
        void WriteBool(string Ident, bool Value);
    }
}
