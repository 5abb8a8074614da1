using System.Windows;
using System.Windows.Controls;
using TXTextControl;
using TXTextControl.WPF;
using WpTextControlView.Properties;

namespace WpTextControlView
{
    public partial class WpInsertTable : Window
    {
        private const int c_MaxRows = 1000;
        private const int c_DefaultRows = 2;
        private const int c_DefaultColumns = 5;

        #region con.dtor
        public WpInsertTable()
        {
            InitializeComponent();
            // Maximum is set before Value, so the default row count is checked against the
            // 1000-row cap.
            this.numericUpDownRows.Maximum = new decimal(WpInsertTable.c_MaxRows);
            // Sets the value of a numericUpDown; restiction n <= #MaximumRows 
            numericUpDownRows.Value = new decimal(c_DefaultRows);
            numericUpDownColumns.Value = new decimal(c_DefaultColumns);
        }
        #endregion

        #region engine
        /// <summary>
        /// Reference to the text control of the parent window into which the table is inserted
        /// </summary>
        public TextControl TextControlMain { get; set; }

        /// <summary>
        /// TextControlMain must be set before OK is clicked. The decimal spinner values are
        /// truncated to int. Setting DialogResult requires the window to have been opened with
        /// ShowDialog.
        /// </summary>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // add table to the text control
            TextControlMain.Tables.Add((int)numericUpDownRows.Value, (int)numericUpDownColumns.Value);

            // return to caller; indicate success
            this.DialogResult = true;
            this.Close();
        }
        #endregion

    }
}
