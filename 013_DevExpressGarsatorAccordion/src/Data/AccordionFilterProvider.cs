/*
 * Connects the search panel to accordion items. When the search panel calls UpdateFilter, the text
 * is stored and the criteria are compiled into a predicate over a wrapper object with a single
 * string property. Setting a different predicate raises FilterChanged. Callers then test each
 * item's text with PassesFilter, which wraps the text the same way. Only one column name is
 * reported to the search panel; custom columns and column updates are ignored.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Accordion.Data {
	class AccordionFilterProvider : ISearchPanelColumnProvider {
		/// <summary>
		/// Must equal the property name on AccordionFilterPropertyProvider, because the compiled
		/// criteria read the column by this name from that type.
		/// </summary>
		const string FilterPropertyName = "DXFilterProperty"; 
		static readonly string[] filterColumns = new[] { FilterPropertyName };
		string searchText;
		Func<object, bool> filterPredicate;
		public event EventHandler<EventArgs> FilterChanged;
		public bool HasFilter { get { return FilterPredicate != null; } }
		public string SearchText { get { return searchText; } }
		Func<object, bool> FilterPredicate { 
			get { return filterPredicate; }
			set {
				// Only a different delegate instance raises FilterChanged; assigning null while
				// already null raises nothing.
				if(filterPredicate == value)
					return;
				this.filterPredicate = value;
				OnFilterPredicateChanged();
			}
		}
		public bool PassesFilter(string searchText) {
			var filterProvider = new AccordionFilterPropertyProvider(searchText);
			// With no predicate every text passes, as after UpdateFilter was called with null
			// criteria.
			return FilterPredicate == null || FilterPredicate(filterProvider);
		}
		Func<object, bool> GetFilterPredicate(CriteriaOperator filterCriteria) {
			// ReferenceEquals keeps this null test from going through any operator overload on
			// CriteriaOperator.
			if(ReferenceEquals(filterCriteria, null))
				return null;
			return CriteriaCompiler.ToUntypedPredicate(filterCriteria, CriteriaCompilerDescriptor.Get<AccordionFilterPropertyProvider>());
		}
		void OnFilterPredicateChanged() {
			if(FilterChanged != null)
				FilterChanged(this, new EventArgs());
		}
		class AccordionFilterPropertyProvider {
			public string DXFilterProperty { get; private set; }
			public AccordionFilterPropertyProvider(string text) {
				DXFilterProperty = text;
			}
		}
		#region ISearchPanelColumnProvider Members
		IEnumerable<string> ISearchPanelColumnProvider.Columns {
			get { return filterColumns; }
		}
		ObservableCollection<string> ISearchPanelColumnProviderBase.CustomColumns {
			get { return null; }
			set { }
		}
		string ISearchPanelColumnProviderBase.GetSearchText() {
			return searchText;
		}
		void ISearchPanelColumnProviderBase.UpdateColumns(FilterByColumnsMode mode) { }
		/// <summary>
		/// Always reports the update as handled; the search text is stored even when the criteria
		/// are null.
		/// </summary>
		bool ISearchPanelColumnProviderBase.UpdateFilter(string searchText, FilterCondition filterCondition, CriteriaOperator filterCriteria) {
			this.searchText = searchText;
			this.FilterPredicate = GetFilterPredicate(filterCriteria);
			return true;
		}
		#endregion
	}
}
