using Borland.Delphi;

namespace DelfTypesUnit
{
    /// <summary>
    /// The kinds of node in a form's metadata.
    /// </summary>
    [TUnitName("DelfTypesUnit")]
    public enum TMetaTag : byte
    {
        tMetaPage,
        tMetaTable,
        tMetaField,
        // The names the template manager and the external functions use.
        MetaPage = tMetaPage,
        MetaEndless = tMetaTable,
        MetaField = tMetaField,
        // The kinds of the nodes the engine lists under a node (TDelfInterface.GetMetaData): a
        // section (page, group, endless section) starts, ends; an item starts, ends; a field
        // (attribute definition: the field kind under its other name, which the endless sort compares).
        mmtClassStart,
        mmtClassEnd,
        mmtItemStart,
        mmtItemEnd,
        mmtAttributeDef = tMetaField
    }

    /// <summary>
    /// A node of a form's metadata: its kind and the path of the value it stands for.
    /// </summary>
    public partial class TMetaObj
    {
        public TMetaTag MetaTag;
        public TBinPathObj BinPath = new TBinPathObj();
        public TBinTypeObj BinType;
    }

    /// <summary>
    /// The path of a value in a form; Row selects the row of a repeating section.
    /// </summary>
    public partial class TBinPathObj
    {
        public int Row;
    }
}
