namespace XbrlArcRoleRefUnit
{
    public partial class TXbrlArcRoleRefList
    {
        /// <summary>
        /// Holds nothing of its own to release yet.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
