namespace AccountRowIntervalUnit
{
    public partial class TRowAccountInterval
    {
        /// <summary>The owner of the interval list the interval stands in (the data row); null before it is added to one.</summary>
        public object Owner;
    }
}
