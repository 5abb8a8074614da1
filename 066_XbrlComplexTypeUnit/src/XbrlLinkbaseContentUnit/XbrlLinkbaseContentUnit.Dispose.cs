namespace XbrlLinkbaseContentUnit
{
    public partial class TXbrlLinkbaseContentList
    {
        /// <summary>
        /// Holds nothing of its own to release yet.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }

    public partial class TXbrlLinkbaseContent
    {
        /// <summary>
        /// Holds nothing of its own to release yet.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
