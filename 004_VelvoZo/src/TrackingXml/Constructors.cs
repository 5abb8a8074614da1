/*
 * Both constructors hand their optional owner, null by default, unchanged to their base
 * constructor.
 */
using XmlObject;

namespace TrackingXml
{
	public partial class TTrackingXml
	{
		public TTrackingXml(TXmlObject AOwner = null) : base(AOwner)
		{
		}
	}

	public partial class TTrackingEventXml
	{
		public TTrackingEventXml(TXmlObject AOwner = null) : base(AOwner)
		{
		}
	}
}
