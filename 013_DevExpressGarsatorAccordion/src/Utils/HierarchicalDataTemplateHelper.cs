/*
 * Resolves the child collection of each accordion data item from the HierarchicalDataTemplate that
 * applies to it. An item's template source is cached on first use and derived from its parent's
 * cached source, so a parent should be resolved before its children. Lookup tries the parent
 * template's item template or selector, an implicit template for the item, and the parent's own
 * source. After that it tries an AccordionItem parent's templates, the accordion's ItemTemplate
 * and selector, and finally an implicit template. AccordionItemTemplateInfo pairs a template with
 * a selector and turns either one into a HierarchicalDataTemplate.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Accordion.Native;
using DevExpress.Xpf.Core.Native;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Accordion.Utils {
    internal class HierarchicalDataTemplateHelper {
        /// <summary>
        /// Caches the template source per item, not the resolved template, so a selector is
        /// evaluated again on each call.
        /// </summary>
        readonly Dictionary<object, AccordionItemTemplateInfo> itemToTemplateCache;
        readonly AccordionControl accordion;
        readonly AccordionItemTemplateInfo rootItemTemplateInfo;
        public HierarchicalDataTemplateHelper(AccordionControl accordion) {
            this.accordion = accordion;
            this.itemToTemplateCache = new Dictionary<object, AccordionItemTemplateInfo>();
            // Null when the accordion sets neither ItemTemplate nor ItemTemplateSelector.
            this.rootItemTemplateInfo = AccordionItemTemplateInfo.Create(accordion.ItemTemplate, accordion.ItemTemplateSelector);
        }
        /// <summary>
        /// Returns an empty sequence when no hierarchical template or no ItemsSource binding
        /// applies. Otherwise it clones the ItemsSource binding for this item and reads the bound
        /// value through a listener with an empty callback. The value is cast to IEnumerable, which
        /// gives null for a non-enumerable value.
        /// </summary>
        public IEnumerable GetChildren(object parent, object item) {
            var hierarchicalDataTemplate = GetHierarchicalDataTemplate(parent, item);
            if(hierarchicalDataTemplate == null || hierarchicalDataTemplate.ItemsSource == null)
                return Enumerable.Empty<object>();
            var bindingTemplate = BindingCloneHelper.Clone(hierarchicalDataTemplate.ItemsSource, item);
            var bindingFake = PropertyChangeListener.Create(bindingTemplate, _x => { });
            return bindingFake.Fake as IEnumerable;
        }
        HierarchicalDataTemplate GetHierarchicalDataTemplate(object parent, object item) {
            if(item == null)
                return null;
            // On a cache miss the computed info is stored only when it is non-null, so items with
            // no template are recomputed each time.
            var itemTemplateInfo = GetCachedTemplateInfo(item) ?? GetTemplateInfo(parent, item).With(x => { itemToTemplateCache[item] = x; return x; });
            return itemTemplateInfo.With(x => x.GetTemplate(item));
        }
        AccordionItemTemplateInfo GetCachedTemplateInfo(object item) {
            AccordionItemTemplateInfo cached;
            if(itemToTemplateCache.TryGetValue(item, out cached))
                return cached;
            return null;
        }
        AccordionItemTemplateInfo GetTemplateInfo(object parent, object item) {
            if(parent != null) {
                var parentTemplateInfo = GetCachedTemplateInfo(parent);
                if(parentTemplateInfo != null) {
                    var parentTemplate = parentTemplateInfo.GetTemplate(parent);
                    if(parentTemplate != null) {
                        var ret = AccordionItemTemplateInfo.Create(parentTemplate.ItemTemplate, parentTemplate.ItemTemplateSelector);
                        // If the parent's template names no item template, an implicit template
                        // for the item is tried next. Failing that, the parent's own source is
                        // reused, which lets one template or selector cover every level.
                        return ret ?? GetImplicitTemplateInfo(item) ?? parentTemplateInfo;
                    }
                }
            }
            if(parent is AccordionItem) {
                var template = AccordionItemTemplateInfo.Create(((AccordionItem)parent).ItemTemplate, ((AccordionItem)parent).ItemTemplateSelector);
                if(template != null)
                    return template;
            }
            // Accordion-wide templates apply when neither a cached parent nor an AccordionItem
            // parent supplies one.
            if(rootItemTemplateInfo != null) {
                return rootItemTemplateInfo;
            }
            return GetImplicitTemplateInfo(item);
        }
        AccordionItemTemplateInfo GetImplicitTemplateInfo(object item) {
            var itemTemplate = DefaultTemplateSelector.Instance.SelectTemplate(item, accordion);
            // Null for a null item, or when no implicit template is found, because Create returns
            // null for an empty pair.
            return item.With(x => AccordionItemTemplateInfo.Create(itemTemplate, null));
        }
    }
    internal class AccordionItemTemplateInfo {
        public readonly DataTemplate ItemTemplate;
        public readonly DataTemplateSelector ItemTemplateSelector;
        /// <summary>
        /// Returns null instead of an empty info so callers can chain fallbacks with ??; the
        /// constructor enforces the same rule.
        /// </summary>
        public static AccordionItemTemplateInfo Create(DataTemplate itemTemplate, DataTemplateSelector itemTemplateSelector) {
            if(itemTemplate != null || itemTemplateSelector != null)
                return new AccordionItemTemplateInfo(itemTemplate, itemTemplateSelector);
            return null;
        }
        AccordionItemTemplateInfo(DataTemplate itemTemplate, DataTemplateSelector itemTemplateSelector) {
            if(itemTemplate == null && itemTemplateSelector == null)
                throw new InvalidOperationException();
            ItemTemplate = itemTemplate;
            ItemTemplateSelector = itemTemplateSelector;
        }
        /// <summary>
        /// ItemTemplate takes precedence over the selector. A template that is not hierarchical
        /// gives null, and the selector is called without a container.
        /// </summary>
        public HierarchicalDataTemplate GetTemplate(object item) {
            if(ItemTemplate != null)
                return ItemTemplate as HierarchicalDataTemplate;
            if(ItemTemplateSelector != null)
                return ItemTemplateSelector.SelectTemplate(item, null) as HierarchicalDataTemplate;
            throw new InvalidOperationException();
        }
    }
}
