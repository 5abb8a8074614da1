// Stand-in for the DevExpress type DevExpress.Xpf.Editors.ISearchPanelColumnProvider (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>A search provider that names the columns the search runs over.</summary>
    public interface ISearchPanelColumnProvider : ISearchPanelColumnProviderBase {
        IEnumerable<string> Columns { get; }
    }
}
