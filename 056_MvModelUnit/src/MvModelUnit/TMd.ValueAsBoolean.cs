namespace MvModelUnit
{
    public partial class TMd
    {
        /// <summary>The model's value as a truth value (a toggle's: its text "1").</summary>
        public virtual bool ValueAsBoolean()
        {
            return ValueAsString() == "1";
        }
    }
}
