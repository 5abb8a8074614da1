// Stand-in for Borland.Vcl's TStrings.AddStrings: adds another list's strings (with their objects) at the end.
namespace Borland.Vcl
{
    public abstract partial class TStrings
    {
        public virtual void AddStrings(TStrings Strings)
        {
            for (int I = 0; I < Strings.Count; I++)
                AddObject(Strings.get_Strings(I), Strings.get_Objects(I));
        }
    }
}
