/*
 * Modal dialog that asks for a page or section number and exposes it through Number and IsSection
 * once the Go button sets DialogResult to true. The caller sets MaxPages and MaxSections before
 * ShowDialog. Every text change is clamped against whichever maximum matches the current choice.
 * Loading selects the page entry, and its Selected handler then clears IsSection.
 */
using System;

using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpTextControlView
{
  public partial class WpGoTo : Window
  {
    public int Number { get; private set; }
    public bool IsSection { get; private set; }
    public int MaxPages { get; set; }
    public int MaxSections { get; set; }
    public WpGoTo()
    {
      this.InitializeComponent();
      MaxPages = 1;
      MaxSections = 1;
      Number = 1;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      lstPage.IsSelected = true;

    }

    private void lstPage_Selected(object sender, RoutedEventArgs e)
    {
      IsSection = false;
      lblWhat.Content = WpTextControlView.Properties.Resources.GotoDialog_Page;
    }

    private void lstSection_Selected(object sender, RoutedEventArgs e)
    {
      IsSection = true;
      lblWhat.Content = WpTextControlView.Properties.Resources.GotoDialog_Section;
      // The current text is clamped again here because the section maximum can be lower than the
      // page maximum. For example, "12" with MaxSections 3 becomes "3".
      txtNumber.Text = CheckValue(MaxSections, txtNumber.Text);
    }

    private void buttonGo_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
      this.Close();
    }

    private bool OnlyNumericChars(string str)
    {
      string temp = str;
      foreach (char c in temp)
        if (!Char.IsNumber(c)) return false;
      return true;
    }

    /// <summary>
    /// Empty or null text is returned as "" so the box can be cleared. Otherwise the value is
    /// capped at max: max 5 and "9" give "5". If conversion throws, for example on a digit string
    /// too long for an int, the result is "1".
    /// </summary>
    private string CheckValue(int max, string text)
    {
      if (text == null)
        return "";

      if (text == "")
        return "";

      int number = 1;

      try
      {
        number = Math.Min(max, Convert.ToInt32(text));
      }
      catch { }
      return number.ToString();
    }

    private void txtNumber_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      // Input containing any non-numeric character is rejected. Char.IsNumber also admits
      // non-ASCII numeric characters, which CheckValue then turns into "1".
      e.Handled = !OnlyNumericChars(e.Text);
      base.OnPreviewTextInput(e);
    }

    private void txtNumber_TextChanged(object sender, TextChangedEventArgs e)
    {
      // The handler detaches itself before writing Text so that the assignment does not re-enter
      // this method. It is reattached at the end.
      txtNumber.TextChanged -= new System.Windows.Controls.TextChangedEventHandler(txtNumber_TextChanged);
      txtNumber.Text = IsSection ? CheckValue(MaxSections, txtNumber.Text) : CheckValue(MaxPages, txtNumber.Text);
      //sets the number to be returned
      try
      {
        Number = Convert.ToInt32(txtNumber.Text);
        buttonGo.IsEnabled = true;
      }
      catch (FormatException)
      {
        // Empty text throws FormatException here, which disables Go and leaves Number at its
        // previous value.
        buttonGo.IsEnabled = false;
      }

      txtNumber.TextChanged += new System.Windows.Controls.TextChangedEventHandler(txtNumber_TextChanged);
    }

    private void txtNumber_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      // Every command routed through this handler is reported as unavailable for the number box.
      e.CanExecute = false;
    }

    private void txtNumber_LostFocus(object sender, RoutedEventArgs e)
    {
      // Leaving the box empty restores "1" and sets Number to 1 with the handler detached, so the
      // text and Number stay in step without another clamp.
      if (txtNumber.Text != "")
        return;
      txtNumber.TextChanged -= new System.Windows.Controls.TextChangedEventHandler(txtNumber_TextChanged);
      txtNumber.Text = "1";
      Number = 1;
      txtNumber.TextChanged += new System.Windows.Controls.TextChangedEventHandler(txtNumber_TextChanged);
    }
  }
}
