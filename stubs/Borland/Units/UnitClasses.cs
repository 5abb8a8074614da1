// Stand-in for the Borland.Vcl.Units unit classes that unit initialisers name only to run their class constructors.
namespace Borland.Vcl.Units
{
    public sealed partial class Classes { }
    public sealed class Contnrs { }
    public sealed class IniFiles { }
    public sealed class XmlIntf { }
    public sealed partial class XmlDoc { }
    public sealed partial class Variants
    {
        /// <summary>The Null variant (DBNull in .NET).</summary>
        public static object Null() { return global::System.DBNull.Value; }
    }
    public sealed class ComCtrls { }
    public sealed partial class Graphics { }
    public sealed partial class Dialogs { }
    public sealed class StdCtrls { }
    public sealed class XmlDom { }
    public sealed class WinUtils { }
}
