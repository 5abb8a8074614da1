using System;

namespace AuditAppUnit
{
    /// <summary>
    /// The application object's state as the units and the start read it: the set of application
    /// states, and whether the program runs as an out-of-process server.
    /// </summary>
    public abstract partial class TAuditApp : IDisposable
    {
        public TAppStatusSet AppStatusSet { get; set; }

        public bool OutOfProcServer { get; set; }

        public virtual void Dispose()
        {
        }

        public void Free()
        {
            Dispose();
        }
    }
}
