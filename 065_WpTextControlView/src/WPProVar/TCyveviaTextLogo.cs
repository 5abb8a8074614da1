namespace WPProVar
{
    /// <summary>
    /// The text logo object of documents made by the old word processor (the view replaces it when it meets one).
    /// </summary>
    public class TCyveviaTextLogo
    {
    }
}
