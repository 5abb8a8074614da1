namespace SruRowAttributeUnit
{
    internal partial class TSruRowAttributeConstructor
    {
        /// <summary>
        /// The constructor object holds nothing that needs freeing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
