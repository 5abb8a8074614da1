// Stand-in for the DevExpress type DevExpress.Dialogs.Core.Collections.CollectionLinkCalculationInfo<T> (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Threading.Tasks;

namespace DevExpress.Dialogs.Core.Collections {
    public class CollectionLinkCalculationInfo<T> {
        readonly CancellationTokenSource cancellation = new CancellationTokenSource();
        public CollectionLinkCalculationInfo(Func<CancellationToken, IEnumerable<T>> calculate) {
            CalculationTask = Task.Factory.StartNew(() => calculate(cancellation.Token), cancellation.Token);
        }
        public Task<IEnumerable<T>> CalculationTask { get; private set; }
        public IEnumerable<T> SyncTaskResult { get { return CalculationTask.Result; } }
        public void CancelCalculation() {
            cancellation.Cancel();
        }
    }
}
