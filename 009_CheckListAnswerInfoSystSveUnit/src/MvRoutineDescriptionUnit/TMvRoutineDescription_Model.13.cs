/*
 * Subclasses the routine description model, adding a static method that returns its fixed form id.
 */
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
namespace MvRoutineDescriptionUnit
{
	[TUnitName("MvRoutineDescriptionUnit")]
	public class TMvRoutineDescription_Model : TMvRoutineDescriptionModel
	{
		public static string HardCodedFormId()
		{
			return "Routine";
		}
	}
}
