/*
 * What a collapsed item shows: content and glyph, content only, or glyph only.
 */
namespace DevExpress.Xpf.Accordion {
    public enum CollapsedItemDisplayMode {
        ContentAndGlyph,
        Content,
        Glyph
    }
}
