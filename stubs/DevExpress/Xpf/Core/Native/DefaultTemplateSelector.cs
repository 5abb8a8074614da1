// Stand-in for the DevExpress type DevExpress.Xpf.Core.Native.DefaultTemplateSelector (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core.Native {
    using System.Windows.Controls;
    /// <summary>Finds the implicit DataTemplate of an item's type in the resources above the container.</summary>
    public class DefaultTemplateSelector : DataTemplateSelector {
        public static DefaultTemplateSelector Instance { get; } = new DefaultTemplateSelector();
        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            var element = container as FrameworkElement;
            if(item == null || element == null) return null;
            for(var type = item.GetType(); type != null; type = type.BaseType) {
                var template = element.TryFindResource(new DataTemplateKey(type)) as DataTemplate;
                if(template != null) return template;
            }
            return null;
        }
    }
}
