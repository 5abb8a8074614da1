/*
 * Sits between a BreadCrumbControl and its data adapter. Synchronous lookups return default values
 * when no adapter is set. Child loading runs the adapter's task, then, on the control's
 * dispatcher, raises ChildrenQueryCompleted (for a node) or PathsQueryCompleted (for a raw item,
 * with each child's path). The adapter and dispatcher are captured once in the constructor, and
 * one QueryStatus field, shared by all queries, gates cancellation and the final GetChildren read.
 */
using DevExpress.Mvvm.Native;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevExpress.Xpf.Dialogs.Controls.Native {
	public class BreadCrumbChildrenQueryCompletedEventArgs : EventArgs {
		public BreadCrumbNode ParentNode { get; private set; }
		public IEnumerable<object> Children { get; private set; }
		public BreadCrumbChildrenQueryCompletedEventArgs(BreadCrumbNode parentNode, IEnumerable<object> children) {
			ParentNode = parentNode;
			Children = children;
		}
	}
	public class BreadCrumbChildrenPathsQueryCompletedEventArgs : EventArgs {
		public IEnumerable<object> Children { get; private set; }
		public IEnumerable<string> Paths { get; private set; }
		public BreadCrumbChildrenPathsQueryCompletedEventArgs(IEnumerable<object> children, IEnumerable<string> paths) {
			Children = children;
			Paths = paths;
		}
	}
	public class BreadCrumbDataController {
		public event EventHandler<BreadCrumbChildrenQueryCompletedEventArgs> ChildrenQueryCompleted;
		void RaiseChildrenQueryCompleted(BreadCrumbNode parentNode, IEnumerable<object> children) {
			// ToArray hands handlers a fixed snapshot; Do invokes the event only when a handler is
			// attached.
			ChildrenQueryCompleted.Do(x => x(this, new BreadCrumbChildrenQueryCompletedEventArgs(parentNode, children.ToArray())));
		}

		public event EventHandler<BreadCrumbChildrenPathsQueryCompletedEventArgs> PathsQueryCompleted;
		void RaisePathsQueryCompleted(IEnumerable<object> children) {
			// Paths line up with children by index: children [x, y] give [GetPath(x), GetPath(y)].
			// It calls DataAdapter directly, but without an adapter the children are empty, so the
			// call is never reached.
			string[] childrenPaths = children.Select(child => DataAdapter.GetPath(child)).ToArray();
			PathsQueryCompleted.Do(x => x(this, new BreadCrumbChildrenPathsQueryCompletedEventArgs(children, childrenPaths)));
		}

		Dispatcher Dispatcher { get; set; }
		IBreadCrumbDataAdapter DataAdapter { get; set; }
		bool DataAdapterEnabled { get { return DataAdapter != null; } }
		QueryStatus QueryStatus { get; set; }

		/// <summary>
		/// breadCrumb.DataAdapter is read only here, so a later change on the control is not seen
		/// by this instance.
		/// </summary>
		public BreadCrumbDataController(BreadCrumbControl breadCrumb) {
			Dispatcher = breadCrumb.Dispatcher;
			DataAdapter = breadCrumb.DataAdapter;
			QueryStatus = QueryStatus.None;
		}

		public object GetParentByPath(string path) {
			return ExecuteDataAdapterAction(
				() => BreadCrumbHelper.GetParentByPath(DataAdapter, path));
		}
		public object ParsePath(string path) {
			return ExecuteDataAdapterAction(
				() => DataAdapter.ParsePath(path));
		}
		public object GetParent(object child) {
			return ExecuteDataAdapterAction(
				() => DataAdapter.GetParent(child));
		}
        public string GetPath(object item) {
            return ExecuteDataAdapterAction(
                () => DataAdapter.GetPath(item));
		}
		public string GetDisplayData(object item) {
			return ExecuteDataAdapterAction(
				() => DataAdapter.GetDisplayData(item));
		}
		public ImageSource GetImageSource(object item) {
			return ExecuteDataAdapterAction(
				() => DataAdapter.GetImageSource(item));
		}
		public bool HasChildren(object item) {
			return ExecuteDataAdapterAction(
				() => DataAdapter.HasChildren(item));
		}
		public void QueryChildren(BreadCrumbNode parentNode) {
			QueryChildren(parentNode.Data,
				children => RaiseChildrenQueryCompleted(parentNode, children));
		}
		public void QueryChildrenPaths(object parent) {
			QueryChildren(parent, RaisePathsQueryCompleted);
		}
		private void QueryChildren(object parent, Action<IEnumerable<object>> raiseQueryCompletedEvent) {
			// A missing adapter or a null parent completes synchronously with an empty array,
			// before this method returns, and leaves QueryStatus unchanged.
			if(!DataAdapterEnabled || parent == null) {
				raiseQueryCompletedEvent(EmptyArray<object>.Instance);
				return;
			}

			QueryStatus = QueryStatus.Processing;

			// The continuation runs only when the task runs to completion; a faulted or canceled
			// task raises no event and leaves QueryStatus at Processing unless CancelChildrenQuery
			// changes it.
			DataAdapter.QueryChildren(parent).ContinueWith((t) => {
				// Dispatcher.Invoke blocks the continuation's thread until the UI thread has run
				// this, so the events are raised on the control's thread.
				InvokeSynchronously(() => {
					if(t.Status == TaskStatus.Canceled) {
						QueryStatus = QueryStatus.Canceled;
						return;
					}
					QueryStatus = QueryStatus.Done;
					raiseQueryCompletedEvent(GetChildren(parent));
				});
			}, TaskContinuationOptions.OnlyOnRanToCompletion);
		}
		/// <summary>
		/// Acts only while a query is processing; Processing is set only when an adapter exists, so
		/// DataAdapter is non-null here.
		/// </summary>
		public void CancelChildrenQuery(object parent) {
			if(QueryStatus == QueryStatus.Processing) {
				DataAdapter.CancelQueryChildren(parent);
				QueryStatus = QueryStatus.Canceled;
			}
		}
		void InvokeSynchronously(Action action) {
			Dispatcher.Invoke(action);
		}
		/// <summary>
		/// Reads the adapter's children only when the latest query is Done; any other status yields
		/// an empty array.
		/// </summary>
		IEnumerable<object> GetChildren(object parent) {
			if(QueryStatus == QueryStatus.Done) {
				return DataAdapter.GetChildren(parent);
			}
			return EmptyArray<object>.Instance;
		}
		/// <summary>
		/// With no adapter, the result is default(T): null for references, false for HasChildren.
		/// </summary>
		T ExecuteDataAdapterAction<T>(Func<T> func) {
			if(!DataAdapterEnabled)
				return default(T);
			return func();
		}
	}
}
