/*
 * Enums for the breadcrumb box: its display mode (crumbs or path text), history directions,
 * history item roles and the kinds of history update.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Dialogs.Controls {
    public enum BreadCrumbsBoxState { Crumbs, Path }

    /// <summary>
    /// Each direction takes its numeric value from the matching update kind, so a direction casts
    /// directly to a BreadCrumbHistoryUpdateKind.
    /// </summary>
    public enum BreadCrumbHistoryDirection {
        Backward = BreadCrumbHistoryUpdateKind.Backward,
        Forward = BreadCrumbHistoryUpdateKind.Forward
    }

    public enum BreadCrumbHistoryItemType { Current, Backward, Forward }

    public enum BreadCrumbHistoryUpdateKind { Backward, Forward, RecentLocation, Increase }
}
