/*
 * Subclasses the company description model only to add a static method returning a constant form
 * id.
 */
using Borland.Delphi;
using MvModelUnit;
using Borland.Vcl;
namespace MvCompanyDescriptionUnit
{
	[TUnitName("MvCompanyDescriptionUnit")]
	public class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
	{
		public static string HardCodedFormId()
		{
			return "customer-knowledge";
		}
	}
}
