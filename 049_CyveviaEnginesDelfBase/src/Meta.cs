namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>
    /// Where a parameter lives in the engine (root, form, attribute node, instance, endless row;
    /// -1 for "none"), with its tag and type.
    /// </summary>
    public class Meta
    {
        public int Root;
        public int Form;
        public int Attr;
        public int Inst;
        public int Row;
        public int tag;
        public Type type;

        public Meta(int root, int form, int attr, int inst, int row)
            : this(root, form, attr, inst, row, (sbyte)Base.Type.SpecialTypes.BinMeta)
        {
        }

        public Meta(int root, int form, int attr, int inst, int row, sbyte tag)
        {
            Root = root;
            Form = form;
            Attr = attr;
            Inst = inst;
            Row = row;
            this.tag = tag;
        }

        public Type Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
