/*
 * Declares seven classes in three namespaces, each with an empty body, so each behaves exactly as
 * its base: a panel, a string list, or a plain object.
 */
using Borland.Delphi;
using Borland.Vcl;
using GraphAssembly;
using AccountsManagerInterfaceUnit;
using SystemGlobalsUnit;
using GraphDotNetImplementationUnit;
using GraphDotNetVCLUnit;
using GraphDotNetInterfaceUnit;
using AccountingObjectUnit;
using SQLProviderTypesUnit;
using AccountingRangeUnit;
using IdListTypesUnit;
using ReportUtilsUnit;
using GraphDotNetGraphModelUnit;

namespace AccountGraphViewUnit
{
	public class TAccountGraphViewerContainer : TCustomPanel
	{
	}
}

namespace SeparatedStringList
{
	public class TSeparatedStringList : TStringList
	{
	}
}

namespace PreserveBKJournalInfoUnit
{
	public class TPreserveInfo
	{
	}

	/// <summary>
	/// Internal, so only code in the same assembly can name this type; the two classes after it are
	/// internal for the same reason.
	/// </summary>
	internal class J_Item
	{
	}

	internal class JE_Item
	{
	}

	internal class LE_Item
	{
	}
}
