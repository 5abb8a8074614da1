// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.ViewModeChooserHelper.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.View;

namespace DevExpress.Xpf.Dialogs {
    class ViewModeChooserHelper {
        static readonly ViewMode[] Modes = { ViewMode.ExtraLarge, ViewMode.LargeIcons, ViewMode.MediumIcons, ViewMode.SmallIcons, ViewMode.List, ViewMode.Details, ViewMode.Tiles, ViewMode.Content };
        static readonly int[] IconSizes = { 256, 96, 48, 16, 16, 16, 48, 32 };
        public ViewModeChooserHelper(double maximum) {
            Maximum = maximum;
        }
        public double Maximum { get; private set; }
        double Step { get { return Maximum / (Modes.Length - 1); } }
        int GetIndex(double tickValue) {
            return Math.Max(0, Math.Min(Modes.Length - 1, (int)Math.Round(tickValue / Step)));
        }
        public static ViewMode ToggleViewMode(ViewMode mode) {
            int index = Array.IndexOf(Modes, mode);
            return Modes[(index + 1) % Modes.Length];
        }
        public IEnumerable<double> GetTicks() {
            return Enumerable.Range(0, Modes.Length).Select(i => i * Step);
        }
        public double GetViewModeTickValue(ViewMode mode) {
            return Array.IndexOf(Modes, mode) * Step;
        }
        public double GetIconSizeTick(ViewMode mode, int iconSize) {
            return GetViewModeTickValue(mode);
        }
        public ViewMode GetTickValueViewMode(double tickValue) {
            return Modes[GetIndex(tickValue)];
        }
        public double GetTickValueIconSize(double tickValue) {
            return IconSizes[GetIndex(tickValue)];
        }
    }
}
