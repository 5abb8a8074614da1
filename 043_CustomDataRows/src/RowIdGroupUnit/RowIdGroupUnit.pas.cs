using System;
using Borland.Delphi;
using DataProviderInterfaceUnit;
using ValueListUnit;
using GlobalTypes;
using AccountUnitList;
namespace RowIdGroupUnit
{
	/// <summary>
	/// Defines a row management system to facililate managing account or calc row ids. 
	/// </summary><remarks>
	/// The row id group is a group of ids of various rows.
	/// </remarks>
	[TUnitName("RowIdGroupUnit")]
	public partial class TRowIdGroup : IDisposable
	{
	} ;
	/// <summary>
	/// Represents a list of row ids for multiple row id groups.
	/// </summary>
	[TUnitName("RowIdGroupUnit")]
	public partial class TRowIdGroupList : IDisposable
	{
	} ;
}
