/*
 * Markup extensions that resolve theme resource keys for accordion items and the accordion
 * control, each typed by its own key type.
 */
using DevExpress.Xpf.Utils.Themes;
using System.Windows;

namespace DevExpress.Xpf.Accordion.Themes {
	public class AccordionItemThemeKeysExtension : ThemeKeyExtensionBase<AccordionItemThemeKeys> { }
	public class AccordionThemeKeysExtension : ThemeKeyExtensionBase<AccordionThemeKeys> { }
}
