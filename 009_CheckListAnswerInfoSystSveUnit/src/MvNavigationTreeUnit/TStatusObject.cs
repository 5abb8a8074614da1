namespace MvNavigationTreeUnit
{
    /// <summary>The status of a form in the navigation tree (no file names a value yet).</summary>
    [Borland.Delphi.TUnitName("MvNavigationTreeUnit")]
    public enum TStatus
    {
    }

    /// <summary>A form's status and whether the form holds data.</summary>
    public partial class TStatusObject
    {
        public partial class fo
        {
            public static fo bsd;
        }

        public TStatus Status;
        public bool HasData;

        public TStatusObject(TStatus Status, bool HasData)
        {
            this.Status = Status;
            this.HasData = HasData;
        }
    }

    public partial class TStatusRules
    {
        public partial class fn
        {
            public static fn bsc;
        }

        public void Dispose()
        {
        }
    }
}
