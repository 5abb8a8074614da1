namespace XbrlRoleRefUnit
{
    public partial class TXbrlRoleRefList
    {
        /// <summary>
        /// Holds nothing of its own to release yet.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
