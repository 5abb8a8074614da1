namespace UiInput
{
    /// <summary>
    /// Validation callback of an input dialog: true when Text may be accepted.
    /// </summary>
    public delegate bool TValidFunc(string Text);
}
