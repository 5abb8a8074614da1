using Borland.Delphi;

namespace JetAmDbUnit
{
    public partial class TJetAmDb
    {
        /// <summary>Whether S holds any character.</summary>
        internal static bool IsNotEmpty(string S)
        {
            return !string.IsNullOrEmpty(S);
        }
    }
}
