namespace XbrlTaxonomyUnit
{
    public partial class TXbrlTaxonomy
    {
        /// <summary>
        /// Holds nothing of its own to release yet.
        /// </summary>
        public virtual void Dispose()
        {
        }

        internal partial class TGetlanguagesCallbacks
        {
            public virtual void Dispose()
            {
            }
        }
    }
}
