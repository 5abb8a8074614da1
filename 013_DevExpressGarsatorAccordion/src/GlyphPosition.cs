/*
 * Where a glyph sits: none, left, right, or top.
 */
namespace DevExpress.Xpf.Accordion {
    public enum GlyphPosition {
        None,
        Left,
        Right,
        Top
    };
}
