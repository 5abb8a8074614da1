using System.ComponentModel;
using Borland.Delphi;

namespace ProgressDialog
{
    /// <summary>
    /// Runs its processes one after the other under a progress text. Execute answers true when every process ran to its end;
    /// the processes are then cleared, so the dialog can be filled again.
    /// </summary>
    [TUnitName("ProgressDialog")]
    public class TProgressDialog : Component
    {
        readonly TProcesses FProcesses;

        public string Text = "";

        public TProgressDialog(Component AOwner)
        {
            FProcesses = new TProcesses(this);
        }

        public TProcesses Processes { get { return FProcesses; } }

        public bool Execute()
        {
            try
            {
                for (int I = 0; I < FProcesses.Count; I++)
                {
                    if (!FProcesses[I].Run())
                        return false;
                }
                return true;
            }
            finally
            {
                FProcesses.Clear();
            }
        }
    }
}
