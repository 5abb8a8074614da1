// Stand-in for Borland.Vcl's TShortCut (Classes unit): a key with its shift state packed in a word.
namespace Borland.Vcl
{
    public enum TShortCut : ushort
    {
    }
}
