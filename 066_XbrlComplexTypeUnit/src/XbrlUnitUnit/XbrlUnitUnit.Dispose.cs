namespace XbrlUnitUnit
{
    public partial class TXbrlUnitList
    {
        /// <summary>
        /// Holds nothing of its own to release yet.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }

    public partial class TXbrlUnit
    {
        /// <summary>
        /// Holds nothing of its own to release yet.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
