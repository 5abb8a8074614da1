/*
 * Holds plain data classes for balances, SIE objects, object types and accounts. Each class keeps
 * its values in internal fields and exposes them through browsable properties. Each class's static
 * constructor first runs the class constructor of the empty unit marker type, so setup tied to
 * that type comes before any model class is used. The classes with an account store the account
 * number as a string and offer an integer view that parses on read and formats on write. The
 * remaining methods give every class a TObject-style surface by forwarding to TObjectHelper, with
 * class-level queries taking the class reference as an explicit Self argument.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.Units;
namespace SieModelPart2Unit
{
	namespace Units
	{
		/// <summary>
		/// Empty marker type. Each model class below runs this type's class constructor through
		/// RunClassConstructor, so anything tied to that initializer runs before the first model
		/// class is used.
		/// </summary>
		[TUnitName("SieModelPart2Unit")] sealed public class SieModelPart2Unit
		{
		}
	}
}
namespace SieModelPart2Unit
{
	/// <summary>
	/// Balance row for one account, with amount, quantity and a period string. Unlike the opening
	/// and closing object balances below, it also keeps FPeriod.
	/// </summary>
	[TUnitName("SieModelPart2Unit")] public class TBalance : System.Object
	{
		/// <summary>
		/// Tag type with one value. It only gives the CreateWithUniqueId constructor a signature
		/// distinct from the parameterless one, and its value is never read.
		/// </summary>
		public enum CreateWithUniqueIdTag : byte
		{
			Default = 0
		}
		/// <summary>
		/// Two identifiers coexist. FUniqueId is a string changed only through UniqueId, while
		/// FUniqueId2 is the integer set by CreateWithUniqueId or UniqueId2. No code here keeps the
		/// two in step.
		/// </summary>
		internal string FUniqueId;
		internal int FUniqueId2;
		internal string FAccountId;
		/// <summary>
		/// Currency is a fixed-point type with four decimal places, so an amount such as 1234.5678
		/// is kept exactly. It is zero after the parameterless constructor.
		/// </summary>
		internal Currency FAmount;
		internal Currency FQuantity;
		internal string FPeriod;
		/// <summary>
		/// Runs before the first use of TBalance. Forcing the unit type's class constructor here
		/// makes the setup order the same whichever model class is touched first.
		/// </summary>
		static TBalance()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.SieModelPart2Unit).TypeHandle);
		}
		public TBalance() : base()
		{
		}
		/// <summary>
		/// Parses FAccountId with StrToIntDef and falls back to 0 when the text is empty, not a
		/// whole number, or outside int range: "1930" gives 1930, "19A0" gives 0. A result of 0
		/// therefore cannot tell account 0 from unparsable text.
		/// </summary>
		internal int GetIntAccountId()
		{
			int result = 0;
			result = SysUtils.StrToIntDef(FAccountId, 0);
			return result;
		}
		/// <summary>
		/// Replaces the string id with the decimal form of the integer, so leading zeros are lost:
		/// "01930" reads as 1930, and writing that back stores "1930".
		/// </summary>
		internal void SetIntAccountId(int AIntAccountId)
		{
			FAccountId = SysUtils.IntToStr(AIntAccountId);
		}
		/// <summary>
		/// Sets only FUniqueId2. FUniqueId, FAccountId and FPeriod stay null, and both Currency
		/// fields stay zero. The trash argument may be omitted because it defaults to Default.
		/// </summary>
		[TIdentifier("CreateWithUniqueId")]
		public TBalance(int AUniqueId2, [Optional, DefaultParameterValue(CreateWithUniqueIdTag.Default)] CreateWithUniqueIdTag trash) : base()
		{
			FUniqueId2 = AUniqueId2;
		}
		[Browsable(true)]
 		public string UniqueId
		{
			get { return this.FUniqueId; }
			set { this.FUniqueId = value; }
		}
		[Browsable(true)]
 		public int UniqueId2
		{
			get { return this.FUniqueId2; }
			set { this.FUniqueId2 = value; }
		}
		[Browsable(true)]
 		public string AccountId
		{
			get { return this.FAccountId; }
			set { this.FAccountId = value; }
		}
		/// <summary>
		/// Computed view over AccountId with no storage of its own. Every get reparses the string,
		/// so a change made through AccountId shows up here at once.
		/// </summary>
		[Browsable(true)]
 		public int IntAccountId
		{
			get { return GetIntAccountId(); }
			set { SetIntAccountId(value); }
		}
		[Browsable(true)]
 		public Currency Amount
		{
			get { return this.FAmount; }
			set { this.FAmount = value; }
		}
		[Browsable(true)]
 		public Currency Quantity
		{
			get { return this.FQuantity; }
			set { this.FQuantity = value; }
		}
		[Browsable(true)]
 		public string Period
		{
			get { return this.FPeriod; }
			set { this.FPeriod = value; }
		}
		/// <summary>
		/// Hands the instance to TObjectHelper.Free so callers can use the familiar Free call. No
		/// field is touched here.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		public TClass ClassType()
		{
			TClass result = null;
			result = TObjectHelper.ClassType(this);
			return result;
		}
		/// <summary>
		/// Class-level query. Self is the class reference to inspect, not an instance, so the call
		/// needs no object of this type.
		/// </summary>
		[TMethod(MethodKind.ClassProcedure)] static public string ClassName(TClass Self)
		{
			string result = "";
			result = TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public bool ClassNameIs(TClass Self, string Name)
		{
			bool result = false;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public TClass ClassParent(TClass Self)
		{
			TClass result = null;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public Type ClassInfo(TClass Self)
		{
			Type result = null;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		/// <summary>
		/// Reports whether Self is AClass or derives from it, as decided by TObjectHelper.
		/// </summary>
		[TMethod(MethodKind.ClassProcedure)] static public bool InheritsFrom(TClass Self, TClass AClass)
		{
			bool result = false;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		/// <summary>
		/// Looks up a member by name on the class Self and returns it as MemberInfo. MethodName
		/// maps such a MemberInfo back to a name.
		/// </summary>
		[TMethod(MethodKind.ClassProcedure)] static public MemberInfo MethodAddress(TClass Self, string AName)
		{
			MemberInfo result = null;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public string MethodName(TClass Self, MemberInfo ACode)
		{
			string result = "";
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		/// <summary>
		/// Looks up a field of this instance by name through TObjectHelper and returns it boxed as
		/// object.
		/// </summary>
		public object FieldAddress(string AName)
		{
			object result = null;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		/// <summary>
		/// Message is passed by reference, so the caller sees whatever value the helper leaves in
		/// it.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
namespace SieModelPart2Unit
{
	/// <summary>
	/// Closing balance for one account. It has the same layout as TBalance minus the period and the
	/// same integer account view.
	/// </summary>
	[TUnitName("SieModelPart2Unit")] public class TObjectClosingBalance : System.Object
	{
		/// <summary>
		/// Only tells the CreateWithUniqueId overload apart from the parameterless constructor. The
		/// value is never read.
		/// </summary>
		public enum CreateWithUniqueIdTag : byte
		{
			Default = 0
		}
		internal string FUniqueId;
		/// <summary>
		/// Set by CreateWithUniqueId or UniqueId2; 0 after the parameterless constructor.
		/// </summary>
		internal int FUniqueId2;
		internal string FAccountId;
		internal Currency FAmount;
		internal Currency FQuantity;
		/// <summary>
		/// Runs the unit marker's class constructor before this class is first used, as the other
		/// model classes do.
		/// </summary>
		static TObjectClosingBalance()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.SieModelPart2Unit).TypeHandle);
		}
		public TObjectClosingBalance() : base()
		{
		}
		/// <summary>
		/// Same parsing as in TBalance: "3010" gives 3010, while "" or "30x" gives 0.
		/// </summary>
		internal int GetIntAccountId()
		{
			int result = 0;
			result = SysUtils.StrToIntDef(FAccountId, 0);
			return result;
		}
		/// <summary>
		/// Stores the decimal text of the integer, so setting 3010 makes AccountId read "3010".
		/// </summary>
		internal void SetIntAccountId(int AIntAccountId)
		{
			FAccountId = SysUtils.IntToStr(AIntAccountId);
		}
		/// <summary>
		/// Sets only FUniqueId2. The string fields stay null and Amount and Quantity stay zero.
		/// </summary>
		[TIdentifier("CreateWithUniqueId")]
		public TObjectClosingBalance(int AUniqueId2, [Optional, DefaultParameterValue(CreateWithUniqueIdTag.Default)] CreateWithUniqueIdTag trash) : base()
		{
			FUniqueId2 = AUniqueId2;
		}
		[Browsable(true)]
 		public string UniqueId
		{
			get { return this.FUniqueId; }
			set { this.FUniqueId = value; }
		}
		[Browsable(true)]
 		public int UniqueId2
		{
			get { return this.FUniqueId2; }
			set { this.FUniqueId2 = value; }
		}
		[Browsable(true)]
 		public string AccountId
		{
			get { return this.FAccountId; }
			set { this.FAccountId = value; }
		}
		/// <summary>
		/// Reparses FAccountId on every get; setting it rewrites FAccountId.
		/// </summary>
		[Browsable(true)]
 		public int IntAccountId
		{
			get { return GetIntAccountId(); }
			set { SetIntAccountId(value); }
		}
		[Browsable(true)]
 		public Currency Amount
		{
			get { return this.FAmount; }
			set { this.FAmount = value; }
		}
		[Browsable(true)]
 		public Currency Quantity
		{
			get { return this.FQuantity; }
			set { this.FQuantity = value; }
		}
		/// <summary>
		/// Forwards to TObjectHelper.Free; no field is cleared here.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		public TClass ClassType()
		{
			TClass result = null;
			result = TObjectHelper.ClassType(this);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public string ClassName(TClass Self)
		{
			string result = "";
			result = TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public bool ClassNameIs(TClass Self, string Name)
		{
			bool result = false;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public TClass ClassParent(TClass Self)
		{
			TClass result = null;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public Type ClassInfo(TClass Self)
		{
			Type result = null;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public bool InheritsFrom(TClass Self, TClass AClass)
		{
			bool result = false;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public MemberInfo MethodAddress(TClass Self, string AName)
		{
			MemberInfo result = null;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public string MethodName(TClass Self, MemberInfo ACode)
		{
			string result = "";
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		public object FieldAddress(string AName)
		{
			object result = null;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		/// <summary>
		/// Forwards to TObjectHelper.Dispatch with Message by reference.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
namespace SieModelPart2Unit
{
	/// <summary>
	/// Opening balance for one account. Its fields and members match TObjectClosingBalance one for
	/// one, with no period.
	/// </summary>
	[TUnitName("SieModelPart2Unit")] public class TObjectOpeningBalance : System.Object
	{
		public enum CreateWithUniqueIdTag : byte
		{
			Default = 0
		}
		internal string FUniqueId;
		internal int FUniqueId2;
		internal string FAccountId;
		internal Currency FAmount;
		internal Currency FQuantity;
		/// <summary>
		/// Forces the unit marker's class constructor before first use of this class.
		/// </summary>
		static TObjectOpeningBalance()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.SieModelPart2Unit).TypeHandle);
		}
		public TObjectOpeningBalance() : base()
		{
		}
		/// <summary>
		/// StrToIntDef parse with default 0: "2010" gives 2010, and text beyond int range such as
		/// "99999999999" gives 0.
		/// </summary>
		internal int GetIntAccountId()
		{
			int result = 0;
			result = SysUtils.StrToIntDef(FAccountId, 0);
			return result;
		}
		/// <summary>
		/// Overwrites the string id with the integer's decimal text.
		/// </summary>
		internal void SetIntAccountId(int AIntAccountId)
		{
			FAccountId = SysUtils.IntToStr(AIntAccountId);
		}
		/// <summary>
		/// Fills only FUniqueId2; every other field keeps its default.
		/// </summary>
		[TIdentifier("CreateWithUniqueId")]
		public TObjectOpeningBalance(int AUniqueId2, [Optional, DefaultParameterValue(CreateWithUniqueIdTag.Default)] CreateWithUniqueIdTag trash) : base()
		{
			FUniqueId2 = AUniqueId2;
		}
		[Browsable(true)]
 		public string UniqueId
		{
			get { return this.FUniqueId; }
			set { this.FUniqueId = value; }
		}
		[Browsable(true)]
 		public int UniqueId2
		{
			get { return this.FUniqueId2; }
			set { this.FUniqueId2 = value; }
		}
		[Browsable(true)]
 		public string AccountId
		{
			get { return this.FAccountId; }
			set { this.FAccountId = value; }
		}
		[Browsable(true)]
 		public int IntAccountId
		{
			get { return GetIntAccountId(); }
			set { SetIntAccountId(value); }
		}
		[Browsable(true)]
 		public Currency Amount
		{
			get { return this.FAmount; }
			set { this.FAmount = value; }
		}
		[Browsable(true)]
 		public Currency Quantity
		{
			get { return this.FQuantity; }
			set { this.FQuantity = value; }
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		public TClass ClassType()
		{
			TClass result = null;
			result = TObjectHelper.ClassType(this);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public string ClassName(TClass Self)
		{
			string result = "";
			result = TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public bool ClassNameIs(TClass Self, string Name)
		{
			bool result = false;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public TClass ClassParent(TClass Self)
		{
			TClass result = null;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public Type ClassInfo(TClass Self)
		{
			Type result = null;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public bool InheritsFrom(TClass Self, TClass AClass)
		{
			bool result = false;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public MemberInfo MethodAddress(TClass Self, string AName)
		{
			MemberInfo result = null;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public string MethodName(TClass Self, MemberInfo ACode)
		{
			string result = "";
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		public object FieldAddress(string AName)
		{
			object result = null;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
namespace SieModelPart2Unit
{
	/// <summary>
	/// Named object of a given object type. Besides the parameterless constructor it has two
	/// others: one sets only the integer unique id, the other only the object id and object type
	/// id.
	/// </summary>
	[TUnitName("SieModelPart2Unit")] public class TSieObject : System.Object
	{
		public enum CreateWithUniqueIdTag : byte
		{
			Default = 0
		}
		/// <summary>
		/// Each named constructor has its own tag type, matching the TIdentifier name on it.
		/// </summary>
		public enum CreateForSearchTag : byte
		{
			Default = 0
		}
		internal string FUniqueId;
		internal int FUniqueId2;
		/// <summary>
		/// The object's type is held by id string in FObjectTypeId. No link to a TSieObjectType
		/// instance is kept or checked here.
		/// </summary>
		internal string FObjectId;
		internal string FObjectName;
		internal string FObjectTypeId;
		static TSieObject()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.SieModelPart2Unit).TypeHandle);
		}
		public TSieObject() : base()
		{
		}
		/// <summary>
		/// Sets only FUniqueId2; FObjectId, FObjectName and FObjectTypeId stay null.
		/// </summary>
		[TIdentifier("CreateWithUniqueId")]
		public TSieObject(int AUniqueId2, [Optional, DefaultParameterValue(CreateWithUniqueIdTag.Default)] CreateWithUniqueIdTag trash) : base()
		{
			FUniqueId2 = AUniqueId2;
		}
		/// <summary>
		/// Fills only ObjectId and ObjectTypeId. FObjectName and FUniqueId stay null and FUniqueId2
		/// stays 0, so the instance carries just the two ids.
		/// </summary>
		[TIdentifier("CreateForSearch")]
		public TSieObject(string AObjectId, string AObjectTypeId, [Optional, DefaultParameterValue(CreateForSearchTag.Default)] CreateForSearchTag trash) : base()
		{
			FObjectId = AObjectId;
			FObjectTypeId = AObjectTypeId;
		}
		[Browsable(true)]
 		public string UniqueId
		{
			get { return this.FUniqueId; }
			set { this.FUniqueId = value; }
		}
		[Browsable(true)]
 		public int UniqueId2
		{
			get { return this.FUniqueId2; }
			set { this.FUniqueId2 = value; }
		}
		[Browsable(true)]
 		public string ObjectId
		{
			get { return this.FObjectId; }
			set { this.FObjectId = value; }
		}
		[Browsable(true)]
 		public string ObjectName
		{
			get { return this.FObjectName; }
			set { this.FObjectName = value; }
		}
		[Browsable(true)]
 		public string ObjectTypeId
		{
			get { return this.FObjectTypeId; }
			set { this.FObjectTypeId = value; }
		}
		/// <summary>
		/// Forwards to TObjectHelper.Free.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		public TClass ClassType()
		{
			TClass result = null;
			result = TObjectHelper.ClassType(this);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public string ClassName(TClass Self)
		{
			string result = "";
			result = TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public bool ClassNameIs(TClass Self, string Name)
		{
			bool result = false;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public TClass ClassParent(TClass Self)
		{
			TClass result = null;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public Type ClassInfo(TClass Self)
		{
			Type result = null;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public bool InheritsFrom(TClass Self, TClass AClass)
		{
			bool result = false;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public MemberInfo MethodAddress(TClass Self, string AName)
		{
			MemberInfo result = null;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public string MethodName(TClass Self, MemberInfo ACode)
		{
			string result = "";
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		public object FieldAddress(string AName)
		{
			object result = null;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		/// <summary>
		/// Forwards to TObjectHelper.Dispatch; the handler may replace Message.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
namespace SieModelPart2Unit
{
	/// <summary>
	/// Object type record holding an id, a name and a parent type id, all plain strings. It has
	/// only the parameterless constructor, so every field starts null.
	/// </summary>
	[TUnitName("SieModelPart2Unit")] public class TSieObjectType : System.Object
	{
		internal string FObjectTypeId;
		internal string FObjectTypeName;
		/// <summary>
		/// The parent is stored as an id string, not a reference. This class checks neither that
		/// the parent exists nor that a chain of parents ends.
		/// </summary>
		internal string FParentObjectTypeId;
		/// <summary>
		/// Forces the unit marker's class constructor before this class is first used.
		/// </summary>
		static TSieObjectType()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.SieModelPart2Unit).TypeHandle);
		}
		public TSieObjectType() : base()
		{
		}
		[Browsable(true)]
 		public string ObjectTypeId
		{
			get { return this.FObjectTypeId; }
			set { this.FObjectTypeId = value; }
		}
		[Browsable(true)]
 		public string ObjectTypeName
		{
			get { return this.FObjectTypeName; }
			set { this.FObjectTypeName = value; }
		}
		[Browsable(true)]
 		public string ParentObjectTypeId
		{
			get { return this.FParentObjectTypeId; }
			set { this.FParentObjectTypeId = value; }
		}
		/// <summary>
		/// Forwards to TObjectHelper.Free.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		public TClass ClassType()
		{
			TClass result = null;
			result = TObjectHelper.ClassType(this);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public string ClassName(TClass Self)
		{
			string result = "";
			result = TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public bool ClassNameIs(TClass Self, string Name)
		{
			bool result = false;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public TClass ClassParent(TClass Self)
		{
			TClass result = null;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public Type ClassInfo(TClass Self)
		{
			Type result = null;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public bool InheritsFrom(TClass Self, TClass AClass)
		{
			bool result = false;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public MemberInfo MethodAddress(TClass Self, string AName)
		{
			MemberInfo result = null;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public string MethodName(TClass Self, MemberInfo ACode)
		{
			string result = "";
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		public object FieldAddress(string AName)
		{
			object result = null;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
namespace SieModelPart2Unit
{
	/// <summary>
	/// Account definition with id, name, type, three SRU integers, a unit of measure, an assignment
	/// count and a flag. Unlike the balance and object classes, it has no unique-id fields or extra
	/// constructors.
	/// </summary>
	[TUnitName("SieModelPart2Unit")] public class TAccount : System.Object
	{
		internal string FAccountId;
		internal string FAccountName;
		internal TAccountType FAccountType;
		/// <summary>
		/// FSRU1 to FSRU3 start at 0. Nothing here ties them to FSRUAssignmentCount, which is a
		/// byte in the range 0 to 255 and is set on its own.
		/// </summary>
		internal int FSRU1;
		internal int FSRU2;
		internal int FSRU3;
		internal string FUnitOfMeasure;
		internal byte FSRUAssignmentCount;
		/// <summary>
		/// Plain flag, false after construction; only the property setter changes it.
		/// </summary>
		internal bool FIsAutomaticAddedAccount;
		/// <summary>
		/// Runs the unit marker's class constructor before TAccount is first used.
		/// </summary>
		static TAccount()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.SieModelPart2Unit).TypeHandle);
		}
		public TAccount() : base()
		{
		}
		/// <summary>
		/// Same StrToIntDef parse as in the balance classes: "2440" gives 2440, "" gives 0.
		/// </summary>
		internal int GetIntAccountId()
		{
			int result = 0;
			result = SysUtils.StrToIntDef(FAccountId, 0);
			return result;
		}
		/// <summary>
		/// Stores the integer's decimal text, so setting 2440 makes AccountId read "2440".
		/// </summary>
		internal void SetIntAccountId(int AIntAccountId)
		{
			FAccountId = SysUtils.IntToStr(AIntAccountId);
		}
		[Browsable(true)]
 		public string AccountId
		{
			get { return this.FAccountId; }
			set { this.FAccountId = value; }
		}
		/// <summary>
		/// Shares FAccountId with AccountId, so the text is reparsed on every read.
		/// </summary>
		[Browsable(true)]
 		public int IntAccountId
		{
			get { return GetIntAccountId(); }
			set { SetIntAccountId(value); }
		}
		[Browsable(true)]
 		public string AccountName
		{
			get { return this.FAccountName; }
			set { this.FAccountName = value; }
		}
		[Browsable(true)]
 		public TAccountType AccountType
		{
			get { return this.FAccountType; }
			set { this.FAccountType = value; }
		}
		[Browsable(true)]
 		public int SRU1
		{
			get { return this.FSRU1; }
			set { this.FSRU1 = value; }
		}
		[Browsable(true)]
 		public int SRU2
		{
			get { return this.FSRU2; }
			set { this.FSRU2 = value; }
		}
		[Browsable(true)]
 		public int SRU3
		{
			get { return this.FSRU3; }
			set { this.FSRU3 = value; }
		}
		[Browsable(true)]
 		public string UnitOfMeasure
		{
			get { return this.FUnitOfMeasure; }
			set { this.FUnitOfMeasure = value; }
		}
		[Browsable(true)]
 		public byte SRUAssignmentCount
		{
			get { return this.FSRUAssignmentCount; }
			set { this.FSRUAssignmentCount = value; }
		}
		[Browsable(true)]
 		public bool IsAutomaticAddedAccount
		{
			get { return this.FIsAutomaticAddedAccount; }
			set { this.FIsAutomaticAddedAccount = value; }
		}
		/// <summary>
		/// Forwards to TObjectHelper.Free.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		public TClass ClassType()
		{
			TClass result = null;
			result = TObjectHelper.ClassType(this);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public string ClassName(TClass Self)
		{
			string result = "";
			result = TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public bool ClassNameIs(TClass Self, string Name)
		{
			bool result = false;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public TClass ClassParent(TClass Self)
		{
			TClass result = null;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public Type ClassInfo(TClass Self)
		{
			Type result = null;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public bool InheritsFrom(TClass Self, TClass AClass)
		{
			bool result = false;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		[TMethod(MethodKind.ClassProcedure)] static public MemberInfo MethodAddress(TClass Self, string AName)
		{
			MemberInfo result = null;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		/// <summary>
		/// Maps a MemberInfo found by MethodAddress back to its name for the class Self.
		/// </summary>
		[TMethod(MethodKind.ClassProcedure)] static public string MethodName(TClass Self, MemberInfo ACode)
		{
			string result = "";
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		public object FieldAddress(string AName)
		{
			object result = null;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		/// <summary>
		/// Forwards to TObjectHelper.Dispatch with Message by reference.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
