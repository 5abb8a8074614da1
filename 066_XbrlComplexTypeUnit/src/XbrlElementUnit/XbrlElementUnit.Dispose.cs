namespace XbrlElementUnit
{
    public partial class TXbrlElementList
    {
        /// <summary>
        /// Holds nothing of its own to release yet.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }

    public partial class TXbrlElement
    {
        /// <summary>
        /// Holds nothing of its own to release yet.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
