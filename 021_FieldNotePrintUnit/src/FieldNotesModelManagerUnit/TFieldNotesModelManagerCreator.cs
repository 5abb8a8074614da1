/*
 * Declares an internal creator class that implements IMEPModelManagerCreator and adds no members
 * of its own.
 */
using CYVEVIAModelManagerFactoryUnit;
using CyveviaSystemUnit;
using FieldNotesManagerUnit;
using CommonConstantsAndUtilities;
using Borland.Delphi;
namespace FieldNotesModelManagerUnit
{
	class TFieldNotesModelManagerCreator : IMEPModelManagerCreator
	{
	}
}
