/*
 * Keys naming the theme resources an accordion item uses: templates and styles, header heights and
 * margins, per-state foregrounds for sub-items and root items, font sizes and weights, expand
 * button sizes, disabled opacity and a rotate angle.
 */
namespace DevExpress.Xpf.Accordion.Themes {
    public enum AccordionItemThemeKeys {
        ExpanderButtonTemplate,
        ExpanderButtonStyle,
        HeaderContentStyle,
        RootItemHeaderHeight,
        ItemHeaderHeight,
        ItemOffset,
        TextForeground,
        /// <summary>
        /// One foreground key for each of the seven AccordionItemState members; the RootItemHeader
        /// keys below repeat the same seven for root items.
        /// </summary>
        ItemHeaderDefaultForeground,
        ItemHeaderHoverForeground,
        ItemHeaderPressedForeground,
        ItemHeaderDisabledForeground,
        ItemHeaderFocusedForeground,
        ItemHeaderSelectedForeground,
        ItemHeaderSelectedInactiveForeground,
        RootItemHeaderDefaultForeground,
        RootItemHeaderHoverForeground,
        RootItemHeaderPressedForeground,
        RootItemHeaderDisabledForeground,
        RootItemHeaderFocusedForeground,
        RootItemHeaderSelectedForeground,
        RootItemHeaderSelectedInactiveForeground,
        RootItemHeaderFontSize,
        ItemHeaderFontSize,
        RootItemHeaderFontWeight,
        ItemHeaderFontWeight,
        ItemBackgroundTemplate,
        RootItemExpandButtonSize,
        ItemExpandButtonSize,
        ExpandButtonContainerMinWidth,
        DisabledItemOpacity,
        HeaderElementsMargin,
        RootItemContainerMargin,
        RootItemHeaderMargin,
        ItemHeaderMargin,
        ItemHeaderContainerMargin,
        ItemRotateAngle
    }
}
