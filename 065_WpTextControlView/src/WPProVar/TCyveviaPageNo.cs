namespace WPProVar
{
    /// <summary>
    /// The page number object of documents made by the old word processor (the view replaces it when it meets one).
    /// </summary>
    public class TCyveviaPageNo
    {
    }
}
