namespace TigerConnectionUnit
{
    /// <summary>
    /// The bureau ids of the client whose file is open: the client (person) id, the period id and the service id, as the
    /// application object copies them from the file when it is opened.
    /// </summary>
    public partial class TCurrentClientIDS
    {
        public partial class MetaTCurrentClientIDS
        {
            public static MetaTCurrentClientIDS Instance;
        }

        public string Klient_Id = "";

        public string TgPeriod_id = "";

        public string TgService_id = "";
    }
}
