namespace XbrlLinkbaseItemUnit
{
    public partial class TXbrlLinkbaseItemList
    {
        /// <summary>
        /// Holds nothing of its own to release yet.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
