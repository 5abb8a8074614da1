/*
 * Gives each of the ten document classes of the unit one constructor that takes an optional owner,
 * null by default, and passes it unchanged to its base constructor. None of them sets any field of
 * its own. Where the base is TXmlObject, a non-null owner gets the new object appended to its
 * items, so the object is later written as one of the owner's child elements.
 */
using XmlObject;

namespace VelvoZo
{
	public partial class TVelvoZo
	{
		public TVelvoZo(TXmlObject AOwner = null) : base(AOwner)
		{
		}
	}

	public partial class TVelvoZoObject
	{
		public TVelvoZoObject(TXmlObject AOwner = null) : base(AOwner)
		{
		}
	}

	public partial class TZalviNorBoardMemberXml
	{
		public TZalviNorBoardMemberXml(TXmlObject AOwner = null) : base(AOwner)
		{
		}
	}

	public partial class TZalviNorChairmanXml
	{
		public TZalviNorChairmanXml(TXmlObject AOwner = null) : base(AOwner)
		{
		}
	}

	public partial class TZalviNorCompanyXml
	{
		public TZalviNorCompanyXml(TXmlObject AOwner = null) : base(AOwner)
		{
		}
	}

	public partial class TZalviNorEmploeesXml
	{
		public TZalviNorEmploeesXml(TXmlObject AOwner = null) : base(AOwner)
		{
		}
	}

	public partial class TZalviNorKeyPersonXml
	{
		public TZalviNorKeyPersonXml(TXmlObject AOwner = null) : base(AOwner)
		{
		}
	}

	public partial class TZalviNorOwnerCompanyXml
	{
		public TZalviNorOwnerCompanyXml(TXmlObject AOwner = null) : base(AOwner)
		{
		}
	}

	public partial class TZalviNorPersonXml
	{
		public TZalviNorPersonXml(TXmlObject AOwner = null) : base(AOwner)
		{
		}
	}

	public partial class TZalviNorSubsidiaryCompanyXml
	{
		public TZalviNorSubsidiaryCompanyXml(TXmlObject AOwner = null) : base(AOwner)
		{
		}
	}
}
