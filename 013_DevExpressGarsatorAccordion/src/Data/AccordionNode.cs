/*
 * Holds one item's place in the hierarchy: its parent, depth level, bindable child list and the
 * list holding its children, all set once in the constructor.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.Xpf.Accordion.Data {
	class AccordionNode {
		public readonly int ItemLevel;
		public readonly object Parent;
		public readonly IList<object> Children;
		public readonly IBindingList BindableChildren;
		public AccordionNode(object parent, int itemLevel, IBindingList bindableChildren, IList<object> childrenStorage) {
			this.Parent = parent;
			this.ItemLevel = itemLevel;
			this.BindableChildren = bindableChildren;
			this.Children = childrenStorage;
		}
	}
}
