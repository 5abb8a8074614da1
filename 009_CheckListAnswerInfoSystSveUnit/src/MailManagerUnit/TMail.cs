namespace MailManagerUnit
{
    /// <summary>A mail to send: its receiver, subject and text.</summary>
    [Borland.Delphi.TUnitName("MailManagerUnit")]
    public class TMail
    {
        public string ToMailAddress { get; set; } = "";

        public string Subject { get; set; } = "";

        public string Msg { get; set; } = "";
    }
}
