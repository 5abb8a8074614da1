// Stand-in for the DevExpress type DevExpress.Xpf.Core.Native.DataBindingHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core.Native {
    using System.Linq;
    using System.ComponentModel;
    /// <summary>Gets the list behind a data source.</summary>
    public static class DataBindingHelper {
        public static IList ExtractDataSource(object dataSource) {
            if(dataSource is IListSource listSource) return listSource.GetList();
            if(dataSource is IList list) return list;
            return dataSource is IEnumerable enumerable ? enumerable.Cast<object>().ToList() : null;
        }
        public static IList ExtractDataSourceFromCollectionView(object dataSource) {
            var view = dataSource as ICollectionView;
            return ExtractDataSource(view != null ? view.SourceCollection : dataSource);
        }
    }
}
