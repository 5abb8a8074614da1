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
    }
}
