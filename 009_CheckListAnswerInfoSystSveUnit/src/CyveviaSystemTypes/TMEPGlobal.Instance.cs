namespace CyveviaSystemTypes
{
	public partial class TMEPGlobal
	{
		static readonly TMEPGlobal FInstance = new TMEPGlobal();

		/// <summary>
		/// The program's one global object (AClass, the class to make it of, is not needed: there is one kind).
		/// </summary>
		public static TMEPGlobal GetInstance(object AClass = null)
		{
			return FInstance;
		}

		/// <summary>
		/// What the customer's licence allows; the program sets its own kind (the audit program a TReCustomerInfo) at start.
		/// </summary>
		public TCustomerInfo CustomerInfo { get; set; }
	}
}
