using System;
using Borland.Delphi;

namespace TigerConnectionUnit
{
    /// <summary>
    /// The audit program's side of the bureau connection: its server's state (the bureau program's) and the reading of a
    /// client's data from the bureau's server into an open file. No bureau server is on these machines.
    /// </summary>
    [TUnitName("TigerConnectionUnit")]
    public class TReTiger
    {
        public tiTigerConnectionUnit.TServerState ServerState
        {
            get { return tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.ServerState; }
        }

        /// <summary>
        /// Reads the client's data (ClientInfo's ids) from the bureau's server into the file.
        /// </summary>
        public void ReadDataFromTiger(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, AuditStorageUnit.TClientInfo ClientInfo, string Filter, bool ConvertingFromOldFile)
        {
            // the caller asks only when the server is not disabled; no bureau server is on these machines to answer
            throw new InvalidOperationException("The bureau server is not connected: client " + ClientInfo.PersonId + " cannot be read.");
        }
    
        /// <summary>Shows the bureau's list of client files (its catalogue) in the bureau program.</summary>
        public void ShowFileList()
        {
            // no bureau server is on these machines to show it
            throw new InvalidOperationException("The bureau server is not connected: its file list cannot be shown.");
        }
    
        /// <summary>Shows the bureau's status of the client's operation in the bureau program.</summary>
        public void ShowStatus(AuditStorageUnit.TClientInfo ClientInfo)
        {
            // no bureau server is on these machines to show it
            throw new InvalidOperationException("The bureau server is not connected: the status of client " + ClientInfo.PersonId + " cannot be shown.");
        }
    }
}
