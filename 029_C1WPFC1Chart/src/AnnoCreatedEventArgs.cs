/*
 * Carries the details of one axis label to the AnnoCreated handler that AxisPlane.Arrange raises
 * on every arrange. Setting Cancel leaves that label's Viewbox where it is, and only the
 * DesiredSize of a replacement Label is used to size it.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;

namespace C1.WPF.C1Chart
{
    public class AnnoCreatedEventArgs : CancelEventArgs
    {
        internal AnnoCreatedEventArgs(Canvas canvas, UIElement label, int index, double value)
        {
            Canvas = canvas;
            Label = label;
            Index = index;
            Value = value;
        }

        /// <summary>
        /// The axis canvas the label is placed on.
        /// </summary>
        public Canvas Canvas
        {
            get;
            internal set;
        }

        public UIElement Label
        {
            get;
            set;
        }

        /// <summary>
        /// Position of the label in the axis value list.
        /// </summary>
        public int Index
        {
            get;
            internal set;
        }

        public double Value
        {
            get;
            internal set;
        }
    }
}
