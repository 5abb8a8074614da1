/*
 * Tree node for the accordion: each item can hold child items and points back to its parent. Both
 * Add overloads return the item itself so calls can be chained.
 */
using System.Collections.Generic;
using System.Linq;

namespace AlriVik.Frame.Controls.Page
{
    public abstract class AccordionItem
    {
        protected string name;
        protected string displayName;
        public virtual string Name
        {
            get => this.name;
            set => this.name = value;
        }
        public virtual string DisplayName
        {
            get => this.displayName;
            set => this.displayName = value;
        }
        public bool ShowInCollapsedMode { get; set; }
        public object Icon { get; set; }
        public AccordionItem Parent { get; set; }
        public List<AccordionItem> ChildItems { get; private set; }

        public virtual AccordionItem Add(IEnumerable<AccordionItem> Items)
        {
            // ChildItems stays null until the first Add.
            if (this.ChildItems == null)
                this.ChildItems = new List<AccordionItem>();

            // The tuple exists only to assign Parent as a side effect; Select is lazy, so each
            // Parent is set while AddRange enumerates.
            var items = Items
                .Select(m => (m, m.Parent = this))
                .Select(a => a.m);
            this.ChildItems.AddRange(items);
            return this;
        }

        public virtual AccordionItem Add(AccordionItem Item)
        {
            if (this.ChildItems == null)
                this.ChildItems = new List<AccordionItem>();

            Item.Parent = this;
            // Adding the same item twice stores it twice, and its Parent ends up as the last item
            // it was added to.
            this.ChildItems.Add(Item);
            return this;
        }

        /// <summary>
        /// True for top-level items with no Parent, whether or not they have children.
        /// </summary>
        public bool isParent => Parent == null;
    }
}
