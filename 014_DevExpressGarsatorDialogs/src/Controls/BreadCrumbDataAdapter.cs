/*
 * Defines the data contract a breadcrumb uses to describe arbitrary items: display text, image,
 * parent lookup, path round-tripping, and children that are loaded asynchronously and then read.
 * DelegateBreadCrumbDataAdapter fills that contract from nine delegates given at construction,
 * forwarding each interface member to one delegate with no checks or caching.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Media;
using DevExpress.Xpf.Dialogs.Controls.Native;
using System.Threading.Tasks;

namespace DevExpress.Xpf.Dialogs.Controls {
	public interface IBreadCrumbDataAdapter {
		string GetDisplayData(object item);
		object GetParent(object child);
		ImageSource GetImageSource(object item);
		string GetPath(object item);
		object ParsePath(string path);
		bool HasChildren(object item);
		/// <summary>
		/// BreadCrumbDataController waits for this task and calls GetChildren only after the task
		/// runs to completion; CancelQueryChildren is its way to stop a pending load.
		/// </summary>
		Task QueryChildren(object parent);
		void CancelQueryChildren(object parent);
		IEnumerable<object> GetChildren(object parent);
	}
	public class DelegateBreadCrumbDataAdapter : IBreadCrumbDataAdapter {
		private readonly Func<object, string> GetDisplayData;
		private readonly Func<object, ImageSource> GetImageSource;
		private readonly Func<object, object> GetParent;
		private readonly Func<object, bool> HasChildren;
		private readonly Func<object, Task> GetQueryChildrenTask;
		private readonly Action<object> CancelQueryChildrenTask;
		private readonly Func<object, IEnumerable<object>> GetChildren;
		private readonly Func<object, string> GetPath;
		private readonly Func<string, object> ParsePath;
		/// <summary>
		/// No argument is checked here: a null delegate throws NullReferenceException only when its
		/// member is called.
		/// </summary>
		public DelegateBreadCrumbDataAdapter(Func<object, string> getDisplayData, Func<object, ImageSource> getImageSource, Func<object, object> getParent,
			Func<object, bool> hasChildren, Func<object, Task> getQueryChildrenTask, Action<object> cancelQueryChildrenTask, Func<object, IEnumerable<object>> getChildren,
			Func<object, string> getPath, Func<string, object> parsePath) {
				GetDisplayData = getDisplayData;
				GetImageSource = getImageSource;
				GetParent = getParent;
				HasChildren = hasChildren;
				GetQueryChildrenTask = getQueryChildrenTask;
				CancelQueryChildrenTask = cancelQueryChildrenTask;
				GetChildren = getChildren;
				GetPath = getPath;
				ParsePath = parsePath;
		}
		/// <summary>
		/// Explicit implementation is required because the fields share these member names; as a
		/// result, the members are reachable only through IBreadCrumbDataAdapter.
		/// </summary>
		string IBreadCrumbDataAdapter.GetDisplayData(object item) { return GetDisplayData(item); }
		object IBreadCrumbDataAdapter.GetParent(object child) { return GetParent(child); }
		ImageSource IBreadCrumbDataAdapter.GetImageSource(object item) { return GetImageSource(item); }
		string IBreadCrumbDataAdapter.GetPath(object item) { return GetPath(item); }
		object IBreadCrumbDataAdapter.ParsePath(string path) { return ParsePath(path); }
		bool IBreadCrumbDataAdapter.HasChildren(object item) { return HasChildren(item); }
        /// <summary>
        /// Returns the delegate's task as is, so its completion, fault or cancellation passes
        /// straight to the caller.
        /// </summary>
        Task IBreadCrumbDataAdapter.QueryChildren(object parent) { return GetQueryChildrenTask(parent); }
		void IBreadCrumbDataAdapter.CancelQueryChildren(object parent) { CancelQueryChildrenTask(parent); }
		IEnumerable<object> IBreadCrumbDataAdapter.GetChildren(object parent) { return GetChildren(parent); }
	}
}
