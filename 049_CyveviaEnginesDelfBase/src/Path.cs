using System;

namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>
    /// A binary engine path (root, form index, attribute node, instance, endless row; -1 where
    /// absent), built from numbers or parsed from a string path such as "5 B1 0 sid1 f1 value".
    /// </summary>
    public class Path
    {
        private readonly DomKnow engine;
        public int attr;
        private readonly int form;
        private readonly int root;
        private readonly int inst;
        private readonly int rowNo;

        public Path(DomKnow engine, int form, int attr, int root, int inst, int row)
        {
            this.engine = engine;
            this.form = form;
            this.attr = attr;
            this.root = root;
            this.inst = inst;
            rowNo = row;
        }

        /// <summary>
        /// Throws when the root, form or instance cannot be read; an attribute the form does not
        /// hold leaves Attr at -1.
        /// </summary>
        public Path(DomKnow engine, string strPath)
        {
            this.engine = engine;
            string[] tokens = strPath.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length < 3)
                throw new ArgumentException("Not an engine path: " + strPath);
            root = int.Parse(tokens[0]);
            form = engine.getFormIndex(tokens[1]);
            if (form < 0)
                throw new ArgumentException("Unknown form in path: " + strPath);
            inst = int.Parse(tokens[2]);
            attr = -1;
            rowNo = -1;
            string rest = string.Join(" ", tokens, 3, tokens.Length - 3);
            if (rest.Length > 0)
                ((Form)engine.subNode[form]).findNode(rest, out attr, out rowNo);
        }

        public int Root { get { return root; } }
        public int Form { get { return form; } }
        public int Attr { get { return attr; } }
        public int Inst { get { return inst; } }
        public int Row { get { return rowNo; } }

        public Path row(int rowNo)
        {
            return new Path(engine, form, attr, root, inst, rowNo);
        }

        public Meta meta()
        {
            return new Meta(root, form, attr, inst, rowNo);
        }
    }
}
