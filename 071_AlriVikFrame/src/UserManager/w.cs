namespace AlriVik.Frame.UserManager
{
    /// <summary>
    /// 键值对
    /// </summary>
    public class w<TK, TV>
    {
        public w(TK k, TV v)
        {
            this.k = k;
            this.v = v;
        }

        public TK k { get; }

        public TV v { get; }
    }
}
