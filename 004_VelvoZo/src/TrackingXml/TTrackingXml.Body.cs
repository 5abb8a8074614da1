using System.ComponentModel;
using Borland.Delphi;

namespace TrackingXml
{
	/// <summary>
	/// A tracking document: the system it is for, and its events.
	/// </summary>
	public partial class TTrackingXml
	{
		internal string FSystem = "";

		[Browsable(true)]
		public string System
		{
			get { return FSystem; }
			set { FSystem = value ?? ""; }
		}

		/// <summary>
		/// A new event at the end of the document.
		/// </summary>
		public TTrackingEventXml Add()
		{
			return new TTrackingEventXml(this);
		}
	}

	/// <summary>
	/// One usage event: when, in which module, what was done, and its details.
	/// </summary>
	public partial class TTrackingEventXml
	{
		internal TDateTime FTimestamp;
		internal string FModule = "";
		internal string FAction = "";
		internal string FDetails = "";

		[Browsable(true)]
		public TDateTime Timestamp
		{
			get { return FTimestamp; }
			set { FTimestamp = value; }
		}

		[Browsable(true)]
		public string Module
		{
			get { return FModule; }
			set { FModule = value ?? ""; }
		}

		[Browsable(true)]
		public string Action
		{
			get { return FAction; }
			set { FAction = value ?? ""; }
		}

		[Browsable(true)]
		public string Details
		{
			get { return FDetails; }
			set { FDetails = value ?? ""; }
		}
	}
}
