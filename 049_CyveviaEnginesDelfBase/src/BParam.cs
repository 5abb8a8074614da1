/*
 * Carries one value of an engine argument or answer, together with its lock flag, the Meta that
 * locates it and an optional FilePath. Every constructor ends in the five-argument one, which
 * stores the type in the Meta rather than in a field of its own. The static accessors each read
 * one part. The FP accessors need setPath to have been called first, so check hasFilePath before
 * using them.
 */
namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>One parameter of an engine argument: a value, its lock, its Meta and an optional stored path.</summary>
    public class BParam
    {
        /// <summary>
        /// Locates the value and, through the main constructor, also carries its type.
        /// </summary>
        public Meta Meta;
        public Value value_Renamed;
        /// <summary>
        /// Stored as 1 or 0 rather than bool; Attr.execCmd compares it with 1.
        /// </summary>
        public int locked;
        public string Package;
        /// <summary>
        /// Null until setPath is called.
        /// </summary>
        private FilePath filePath;

        public BParam(DomKnow engine, Value value, Type type)
            : this(engine, value, false, type)
        {
        }

        /// <summary>
        /// A parameter with no location: all five Meta coordinates are -1, and the package is null
        /// when engine is.
        /// </summary>
        public BParam(DomKnow engine, Value value, bool locked, Type type)
            : this(engine != null ? engine.Package : null, new Meta(-1, -1, -1, -1, -1), type, value, locked)
        {
        }

        public BParam(string package, Meta meta, Type type, Value value, bool locked)
        {
            Package = package;
            Meta = meta;
            // Puts the type on the Meta just stored, where getTypeNo and getTypeString read it
            // back.
            Meta.type = type;
            value_Renamed = value;
            // Example: true is kept as 1 and false as 0.
            this.locked = locked ? 1 : 0;
        }

        /// <summary>
        /// Wraps text as an unlocked, string-typed value with no location.
        /// </summary>
        public static BParam mkBParam(DomKnow engine, string value)
        {
            return new BParam(engine, new ValueString(value), Type.typeString);
        }

        /// <summary>
        /// The only place filePath is set; passing null makes hasFilePath answer 0 again.
        /// </summary>
        public void setPath(FilePath path)
        {
            filePath = path;
        }

        public static Value getValue(BParam p) { return p.value_Renamed; }
        public static int getValueInt(BParam p) { return p.value_Renamed.Int; }
        /// <summary>
        /// Any nonzero Int counts as true, so 2 gives true.
        /// </summary>
        public static bool getValueBool(BParam p) { return p.value_Renamed.Int != 0; }
        public static double getValueDouble(BParam p) { return p.value_Renamed.Double; }
        public static string getValueString(BParam p) { return p.value_Renamed.String; }
        public static string getValueEncoded(BParam p) { return p.value_Renamed.Encoded; }
        public static int getLocked(BParam p) { return p.locked; }
        public static int getTag(BParam p) { return p.Meta.tag; }
        /// <summary>
        /// -1 and the empty string stand for a parameter with no type, as in the child listings
        /// built by Form and DomKnow.
        /// </summary>
        public static int getTypeNo(BParam p) { return p.Meta.type != null ? p.Meta.type.TypeNo : -1; }
        public static string getTypeString(BParam p) { return p.Meta.type != null ? p.Meta.type.Name : string.Empty; }
        public static int hasFilePath(BParam p) { return p.filePath != null ? 1 : 0; }
        /// <summary>
        /// No null check: call these only after hasFilePath has returned 1.
        /// </summary>
        public static int getFPRoot(BParam p) { return p.filePath.root; }
        public static string getFPForm(BParam p) { return p.filePath.form; }
        public static int getFPInst(BParam p) { return p.filePath.inst; }
        public static int getFPPage(BParam p) { return p.filePath.page; }
        public static string getFPgroup(BParam p) { return p.filePath.group; }
        public static string getFPendless(BParam p) { return p.filePath.endless; }
        public static int getFPRow(BParam p) { return p.filePath.row; }
        public static int getFPField(BParam p) { return p.filePath.field; }
        public static string getFPAttr(BParam p) { return p.filePath.attr; }
    }
}
