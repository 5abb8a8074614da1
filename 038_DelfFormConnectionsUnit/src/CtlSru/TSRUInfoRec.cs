using Borland.Delphi;

namespace CtlSru
{
    /// <summary>
    /// One field of a form in the SRU export list (SRUEX.Arr): the form id (a short string of at
    /// most 18 characters), the SRU code, the page index, the field number, the format the tax
    /// agency names the value in (at most 30 characters) and the field's type tag.
    /// </summary>
    [TUnitName("CtlSru")]
    public struct TSRUInfoRec
    {
        public byte[] FormID;
        public int SruCode;
        public byte PageIndex;
        public int FieldNo;
        public ShortString SruFormatType;
        public uint TypeTag;

        /// <summary>Makes the record's short strings (empty).</summary>
        public void __Initialize__()
        {
            FormID = new byte[19];
            SruFormatType.Data = new byte[31];
        }
    }

    /// <summary>The SRU settings of a form field: its SRU code and the format the tax agency names its value in.</summary>
    [TUnitName("CtlSru")]
    public class TSRUCtrl
    {
        public int SRUCode;
        public string SkatteverketTypeAsString = "";
    }
}
