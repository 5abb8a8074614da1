using System;
using Borland.Delphi;

namespace FormatListUnit
{
    /// <summary>
    /// How a field's value is shown in a report; each kind of value has its own descendant, which turns the
    /// value into the text to print.
    /// </summary>
    [TUnitName("FormatListUnit")]
    public abstract class TFormatFieldData : IDisposable
    {
        internal string FId;

        protected TFormatFieldData(string aId)
        {
            FId = aId;
        }

        public string Id
        {
            get { return FId; }
        }

        /// <summary>The value as text; a value of another kind than the format's gives the value's own text.</summary>
        public abstract string FormatValue(object Value);

        public void Free()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
        }
    }
}
