using System;

namespace PelviZo {
	/// <summary>
	/// Marks an integer as the id of a storage unit (not a root id).
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.ReturnValue)]
	public sealed class TStorageUnitIdAttribute : Attribute {
	}
}
