namespace CyveviaSpinUnit {
	public partial class TCyveviaSpinEdit {
		/// <summary>
		/// A spin edit holds a whole number: digits and the signs are accepted, and control keys such
		/// as backspace pass, except Enter. While typing is switched off (EditorEnabled false) only
		/// control keys other than backspace pass.
		/// </summary>
		protected internal virtual bool IsValidChar(char Key) {
			bool Result = (Key >= '0' && Key <= '9') || Key == '-' || Key == '+'
				|| (Key < ' ' && Key != '\r');
			if (!FEditorEnabled && Result && (Key >= ' ' || Key == '\b')) {
				Result = false;
			}
			return Result;
		}
	}
}
