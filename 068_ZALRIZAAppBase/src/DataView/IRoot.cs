/*
 * Owner of a root ItemNode that builds item view models from raw items.
 */
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.DataView
{
    public interface IRoot
    {
        ItemNode Root { get; set; }
        IItemViewModel CreateItem(object item);
    }
}
