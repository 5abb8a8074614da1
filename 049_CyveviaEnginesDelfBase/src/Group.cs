using System.Collections.Generic;

namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>
    /// A node of a form that holds other nodes: a page (tag 2, named "sidN"), a group (tag 3) or
    /// an endless table (tag 4), whose rows each hold its attributes.
    /// </summary>
    public class Group : Section
    {
        public const int TagPage = 2;
        public const int TagGroup = 3;
        public const int TagEndless = 4;
        /// <summary>A field: its attributes (value, …) are the nodes under it.</summary>
        public const int TagField = 5;

        public Group(string name, int tag)
        {
            this.name = name;
            this.tag = tag;
        }

        public override BArg execCmd(BArg arg, object env)
        {
            if (arg.command != CmdListChildren)
                return BArg.FAIL;
            return owner.listChildren(arg, nodeNo);
        }
    }
}
