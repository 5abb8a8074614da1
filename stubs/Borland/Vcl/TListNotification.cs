// Stand-in for Borland.Vcl's TListNotification (Classes): what TList.Notify is told about an item.
namespace Borland.Vcl
{
    public enum TListNotification { lnAdded, lnExtracted, lnDeleted }
}
