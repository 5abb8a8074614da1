using Borland.Delphi;

namespace tiTigerConnectionUnit
{
	/// <summary>The state of the connection to the bureau's server.</summary>
	[TUnitName("tiTigerConnectionUnit")]
	public enum TServerState
	{
		ssDisabled,
		ssDisconnected,
		ssConnected
	}

	/// <summary>
	/// The bureau program (the client register the audit files of a bureau are kept in): its name and whether the program
	/// is used and connected. No bureau program is on these machines: it is not used and not connected until a bureau
	/// connection sets it up.
	/// </summary>
	[TUnitName("tiTigerConnectionUnit")]
	public class TTiger
	{
		public string BureauAppName = "";

		public bool Used;

		public TServerState ServerState = TServerState.ssDisabled;
	}
}

namespace tiTigerConnectionUnit.Units
{
	/// <summary>The unit's routines: the bureau program and whether the audit program works with it.</summary>
	[TUnitName("tiTigerConnectionUnit")]
	public sealed class tiTigerConnectionUnit
	{
		public static readonly global::tiTigerConnectionUnit.TTiger Tiger = new global::tiTigerConnectionUnit.TTiger();

		/// <summary>Whether the program works with a bureau program.</summary>
		public static bool IsBureauUsed()
		{
			return Tiger.Used;
		}

		/// <summary>Whether the bureau program is used and its server connected.</summary>
		public static bool IsBureauConnected()
		{
			return Tiger.Used && Tiger.ServerState == global::tiTigerConnectionUnit.TServerState.ssConnected;
		}
	}
}
