using System;
using Borland.Delphi;

namespace SelectTemplateFileNameUnit
{
    /// <summary>Choosing the file a template is saved in; the options of the choice.</summary>
    [TUnitName("SelectTemplateFileNameUnit")]
    public class TSelectTemplateFileName
    {
        /// <summary>The options of the choice (none is named by the callers: the default set is passed).</summary>
        [Flags]
        public enum TOptions
        {
        }
    }
}
