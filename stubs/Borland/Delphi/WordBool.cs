// Stand-in for Delphi's WordBool: a 16-bit boolean whose true is any value but 0 (-1 when Delphi makes it).
namespace Borland.Delphi
{
    public enum WordBool : short
    {
        False = 0,
        True = -1
    }
}
