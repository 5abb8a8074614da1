using System.Collections.Generic;

namespace StorageTypes
{
    /// <summary>
    /// What a write of a storage file is asked to do: whether it is an autosave, and named
    /// attributes the writer hands its entries ("" for one not set).
    /// </summary>
    [Borland.Delphi.TUnitName("StorageTypes")]
    public class TWriteSettings
    {
        internal readonly Dictionary<string, string> FAttributes = new Dictionary<string, string>();

        public bool AutoSaveInProgress;

        public string get_Attribute(string aName)
        {
            string Result;
            if (!this.FAttributes.TryGetValue(aName, out Result))
                Result = "";
            return Result;
        }

        public void set_Attribute(string aName, string Value)
        {
            this.FAttributes[aName] = Value;
        }
    }
}
