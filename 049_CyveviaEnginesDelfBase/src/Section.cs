namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>
    /// A node of the engine's tree (the engine, a form, a page, group or endless, an attribute)
    /// that runs commands sent to its path.
    /// </summary>
    public abstract class Section
    {
        /// <summary>Command: list the child nodes of a path, each as a parameter tagged with its kind.</summary>
        public const int CmdListChildren = 311;
        /// <summary>Command: the type of an attribute.</summary>
        public const int CmdGetType = 312;
        /// <summary>Command: the value and lock of an attribute.</summary>
        public const int CmdGetData = 301;
        /// <summary>Command: set the value and lock of an attribute.</summary>
        public const int CmdSetData = 317;

        public int nodeNo = -1;
        public string name;
        public int parent = -1;
        public int tag;
        public Form owner;

        public abstract BArg execCmd(BArg arg, object env);
    }
}
