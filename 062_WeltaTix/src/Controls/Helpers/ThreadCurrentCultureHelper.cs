using System.Threading;

namespace WeltaTix.Controls.Helpers
{
    /// <summary>The culture the program's thread runs in (the country version shown).</summary>
    public static class ThreadCurrentCultureHelper
    {
        /// <summary>Whether the thread's culture is Sweden's (sv-SE).</summary>
        public static bool IsSweden
        {
            get { return Thread.CurrentThread.CurrentCulture.Name == "sv-SE"; }
        }
    }
}
