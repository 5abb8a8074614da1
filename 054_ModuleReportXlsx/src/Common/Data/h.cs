/*
 * An immutable pair whose key k and value v are set once by the constructor.
 */
namespace Module.ReportXlsx.Common.Data
{
    /// <summary>
    /// 键值对（k, v）
    /// </summary>
    public class h<TK, TV>
    {
        public h(TK k, TV v)
        {
            this.k = k;
            this.v = v;
        }

        public TK k { get; }

        public TV v { get; }
    }
}
