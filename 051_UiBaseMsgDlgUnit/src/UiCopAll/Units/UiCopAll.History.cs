using Borland.Vcl;

namespace UiCopAll.Units
{
    public sealed partial class UiCopAll
    {
        /// <summary>
        /// Fills the combo box with the history HistId and shows Value in it (LastHistId: the
        /// history last filled).
        /// </summary>
        internal static void InsertHistItem(ref byte LastHistId, byte HistId, TComboBox ComboBox, string Value)
        {
            LastHistId = HistId;
            ComboBox.Items.Clear();
            foreach (string Item in global::UiHist.THistory.GetItems(HistId))
                ComboBox.Items.Add(Item);
            ComboBox.Text = Value ?? "";
        }

        /// <summary>Puts the value at the top of the history HistId (LastHistId: the history last written).</summary>
        internal static void InsertHistValue(ref byte LastHistId, byte HistId, string Value)
        {
            LastHistId = HistId;
            global::UiHist.THistory.AddValue(HistId, Value);
        }
    }
}
