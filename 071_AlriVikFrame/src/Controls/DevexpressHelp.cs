/*
 * Finds a DevExpress docking LayoutPanel by searching the given layout group first, then each
 * floating group of the manager, then each auto-hide group, and returns the first match or null.
 * There are two parallel searches: a static one that matches the panel's Name and an instance one
 * that matches the text of the panel's Tag. Both recurse depth-first through nested LayoutGroups
 * in item order. The Tag search also writes an empty string into the Tag of any panel whose Tag is
 * null as it passes that panel.
 */
using DevExpress.Xpf.Docking;
using System.Windows;

namespace AlriVik.Frame.Controls
{
    public class DevexpressHelp
    {
        /// <summary>
        /// Search order decides which panel wins when names repeat: one in the main group beats a
        /// floating one, and a floating one beats an auto-hidden one.
        /// </summary>
        public static DevExpress.Xpf.Docking.LayoutPanel GetLayoutPanelByName(string name, DevExpress.Xpf.Docking.LayoutGroup group, DevExpress.Xpf.Docking.DockLayoutManager layoutManager)
        {
            LayoutPanel panel = SearchLayoutPanelByName(name, group);
            if (panel != null)
                return panel;
            foreach (FloatGroup floatGroup in layoutManager.FloatGroups)
            {
                panel = SearchLayoutPanelByName(name, floatGroup);
                if (panel != null)
                    break;
            }
            if (panel != null)
                return panel;
            foreach (AutoHideGroup autoHideGroup in layoutManager.AutoHideGroups)
            {
                panel = SearchLayoutPanelByName(name, autoHideGroup);
                if (panel != null)
                    break;
            }
            if (panel != null)
                return panel;
            return null;
        }
        /// <summary>
        /// Depth-first in item order, so a nested group is searched completely before the next
        /// sibling item. Items that are neither panels nor groups are skipped.
        /// </summary>
        private static DevExpress.Xpf.Docking.LayoutPanel SearchLayoutPanelByName(string name, DevExpress.Xpf.Docking.LayoutGroup group)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                if (item is LayoutPanel)
                {
                    // Uses string ==, so the match is ordinal and case-sensitive.
                    if (!(((LayoutPanel)item).Name == name))
                        continue;
                    return item as LayoutPanel;
                }
                else if (item is LayoutGroup)
                {
                    LayoutPanel panel = SearchLayoutPanelByName(name, item as LayoutGroup);
                    if (panel != null)
                        return panel;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search order as GetLayoutPanelByName, but it matches on the Tag text and is an
        /// instance method, so callers need a DevexpressHelp object.
        /// </summary>
        public DevExpress.Xpf.Docking.LayoutPanel GetLayoutPanel(string viewName, DevExpress.Xpf.Docking.LayoutGroup group, DevExpress.Xpf.Docking.DockLayoutManager layoutManager)
        {
            LayoutPanel panel = SearchLayoutPanel(viewName, group);
            if (panel != null)
                return panel;
            foreach (FloatGroup floatGroup in layoutManager.FloatGroups)
            {
                panel = SearchLayoutPanel(viewName, floatGroup);
                if (panel != null)
                    break;
            }
            if (panel != null)
                return panel;
            foreach (AutoHideGroup autoHideGroup in layoutManager.AutoHideGroups)
            {
                panel = SearchLayoutPanel(viewName, autoHideGroup);
                if (panel != null)
                    break;
            }
            if (panel != null)
                return panel;
            return null;
        }
        private DevExpress.Xpf.Docking.LayoutPanel SearchLayoutPanel(string viewName, DevExpress.Xpf.Docking.LayoutGroup group)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                if (item is LayoutPanel)
                {
                    // A null Tag becomes an empty string so that ToString below cannot throw. This
                    // changes the Tag of every panel visited before the match.
                    if (((LayoutPanel)item).Tag == null)
                    {
                        ((LayoutPanel)item).Tag = string.Empty;
                    }
                    if (!(((LayoutPanel)item).Tag.ToString() == viewName))
                        continue;
                    return item as LayoutPanel;
                }
                else if (item is LayoutGroup)
                {
                    LayoutPanel panel = SearchLayoutPanel(viewName, item as LayoutGroup);
                    if (panel != null)
                        return panel;
                }
            }
            return null;
        }
    }
}
