/*
 * Defines a content control whose look comes from a theme style keyed by its own type.
 */
using DevExpress.Xpf.Docking;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Prism.Mvvm;
using MahApps.Metro.IconPacks;
using DevExpress.Xpf.Grid;

namespace AlriVik.Frame.Controls
{
    public class DefaultFrameContent : ContentControl
    {
        /// <summary>
        /// Without this override, WPF would apply ContentControl's default style instead.
        /// </summary>
        static DefaultFrameContent() => FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DefaultFrameContent), new FrameworkPropertyMetadata(typeof(DefaultFrameContent)));   
        public DefaultFrameContent(FrameworkElement bar) { }
    }
}
