namespace XbrlValueBaseUnit
{
    public abstract partial class TXbrlValueBaseList
    {
        /// <summary>
        /// Whether the list holds any definition (the template writer writes XBRL data only then).
        /// </summary>
        public bool HasData()
        {
            return Count > 0;
        }
    }
}
