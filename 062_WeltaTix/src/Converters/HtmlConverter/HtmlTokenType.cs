/*
 * Token kinds for HTML scanning: tag delimiters, equals signs, names, atoms, text, comments and
 * end of input.
 */
namespace WeltaTix.Converters.HtmlConverter
{
    internal enum HtmlTokenType
    {
        OpeningTagStart,
        ClosingTagStart,
        TagEnd,
        EmptyTagEnd,
        EqualSign,
        Name,
        Atom,
        Text,
        Comment,
        EOF
    }
}
