using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;

namespace AlriVik.Frame.Common
{
    /// <summary>
    /// Turns text with inline tags into the inlines of a text block: &lt;Span Foreground="LightGreen"&gt;text&lt;/...&gt;;
    /// Bold, Italic, Underline and Span open a nested part (other names open a Span), attributes set its properties,
    /// any closing tag ends the innermost open part, &lt;LineBreak/&gt; breaks the line.
    /// </summary>
    public static class FormattedTextBehavior
    {
        /// <summary>
        /// 一段格式文本：名称、外层部分与其内联集合
        /// </summary>
        public class TextPart
        {
            public TextPart(string name, TextPart parent, InlineCollection inlines)
            {
                Name = name;
                Parent = parent;
                Inlines = inlines;
            }

            public string Name { get; }
            public TextPart Parent { get; }
            public InlineCollection Inlines { get; }
        }

        private static readonly Regex Tag = new Regex(@"<(/)?\s*(\w+)((?:\s+\w+\s*=\s*""[^""]*"")*)\s*(/)?>");
        private static readonly Regex Attribute = new Regex(@"(\w+)\s*=\s*""([^""]*)""");

        /// <summary>
        /// 把格式文本加入root的内联集合
        /// </summary>
        public static void FormatText(string text, TextPart root)
        {
            if (string.IsNullOrEmpty(text))
                return;
            var part = root;
            var at = 0;
            foreach (Match m in Tag.Matches(text))
            {
                if (m.Index > at)
                    part.Inlines.Add(new Run(text.Substring(at, m.Index - at)));
                at = m.Index + m.Length;

                var name = m.Groups[2].Value;
                if (m.Groups[1].Success)
                {
                    // a closing tag ends the innermost open part, whatever it names
                    if (part != root)
                        part = part.Parent;
                    continue;
                }
                if (string.Equals(name, "LineBreak", StringComparison.OrdinalIgnoreCase))
                {
                    part.Inlines.Add(new LineBreak());
                    continue;
                }
                var span = CreateSpan(name);
                foreach (Match a in Attribute.Matches(m.Groups[3].Value))
                    SetProperty(span, a.Groups[1].Value, a.Groups[2].Value);
                part.Inlines.Add(span);
                if (!m.Groups[4].Success)
                    part = new TextPart(name, part, span.Inlines);
            }
            if (at < text.Length)
                part.Inlines.Add(new Run(text.Substring(at)));
        }

        private static Span CreateSpan(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "bold":
                case "b": return new Bold();
                case "italic":
                case "i": return new Italic();
                case "underline":
                case "u": return new Underline();
                default: return new Span();
            }
        }

        /// <summary>
        /// Sets a property of the span from its text form (brushes, font weights, sizes ...); unknown names are ignored.
        /// </summary>
        private static void SetProperty(Span span, string name, string value)
        {
            var descriptor = TypeDescriptor.GetProperties(span)[name];
            if (descriptor == null || descriptor.IsReadOnly)
                return;
            descriptor.SetValue(span, descriptor.Converter.ConvertFromInvariantString(value));
        }
    }
}
