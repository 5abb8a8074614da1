using Borland.Delphi;
using Borland.Vcl;

namespace AlreVia
{
    /// <summary>A laid-out page of a report: the rows (TRowObj) of its header, body and footer.</summary>
    [TUnitName("AlreVia")]
    public class TPage : System.IDisposable
    {
        public readonly TObjectList Header = new TObjectList(true);
        public readonly TObjectList Body = new TObjectList(true);
        public readonly TObjectList Footer = new TObjectList(true);

        public void Free()
        {
            Dispose();
        }

        public void Dispose()
        {
            Header.Free();
            Body.Free();
            Footer.Free();
        }
    }
}
