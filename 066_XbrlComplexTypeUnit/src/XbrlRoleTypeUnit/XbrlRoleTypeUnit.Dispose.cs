namespace XbrlRoleTypeUnit
{
    public partial class TXbrlRoleTypeList
    {
        /// <summary>
        /// Holds nothing of its own to release yet.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
