namespace UpdateAuditFormUnit.Units
{
	/// <summary>
	/// The unit's variables: the margins the form's owner-drawn step rows are laid out with (set in pixels of the screen
	/// when the form shows), and its initialisation, which makes the version 1.0.0 to 1.0.1 assertion conversion the
	/// form's assertion updater.
	/// </summary>
	public sealed class UpdateAuditFormUnit
	{
		public static int cRevMalVerticalMargin;
		public static int cRevMalLeftMargin;
		public static int cRevMalRightMargin;
		public static int cAtgNrTabPos;
		public static int cTextLeftMargin;
		public static int cTextRightMargin;
		public static int cBottomAtgMargin;
		public static int cMarkRightMargin;

		static UpdateAuditFormUnit()
		{
			UpdateAuditFormUnit_init();
		}

		public static void UpdateAuditFormUnit_init()
		{
			TUpdateAuditForm.AssertionUpdater = delegate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string PostTypeRefList, string Post, TForceRRBR ForceAsRR)
			{
				return TUpdateAuditForm.PostTypeRefConvertVer100ToVer101(TUpdateAuditForm.oa.bxj, AppStorageUnit, PostTypeRefList, Post, ForceAsRR);
			};
		}
	}
}
