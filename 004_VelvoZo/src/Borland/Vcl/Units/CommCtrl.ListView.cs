// Stand-in for Borland.Vcl.Units.CommCtrl (part): the list view macro 003's text import calls.
namespace Borland.Vcl.Units
{
    internal sealed partial class CommCtrl
    {
        /// <summary>The header window of the list view hWnd: the stand-in list view draws no header window, so none (zero).</summary>
        internal static global::System.IntPtr ListView_GetHeader(global::System.IntPtr hWnd)
        {
            return global::System.IntPtr.Zero;
        }
    }
}
