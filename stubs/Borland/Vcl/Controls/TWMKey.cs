// Stand-in for Borland.Vcl's TWMKey: a key message's fields.
namespace Borland.Vcl
{
    public struct TWMKey
    {
        public int Msg;
        public ushort CharCode;
        public int KeyData;
        public int Result;
    }
}
