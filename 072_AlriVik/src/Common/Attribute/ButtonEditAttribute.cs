/*
 * Attribute that marks a property as a button-edit field, with an optional command string and a
 * flag for showing text.
 */
using System;

namespace AlriVik.Common.Attribute
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class ButtonEditAttribute : FieldAttribute
    {
        public ButtonEditAttribute(string command)
        {
            this.Command = command;
        }

        public ButtonEditAttribute() { }

        public bool ShowText { get; set; }

    }
}
