/*
 * TSieFileInfo and TSieCompany are persistent model classes. Their properties read and write
 * F-prefixed fields directly, and every persistence or class-level call is forwarded to
 * TPersistentHelper or TObjectHelper with this or the class reference. AssignTo, DefineProperties
 * and GetOwner are protected virtual methods, and the explicit __n55dcf512b8b3d981086a5e3e members
 * call them, so a subclass override is also used through the interface. Each class nests a class
 * reference (o, p) that records the outer type handle and can build a new instance. Static
 * constructors chain so that SieModelPart2Unit.Units.SieModelPart2Unit is initialized before
 * either class is used.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

namespace SieModelPart2Unit
{
	[TUnitName("SieModelPart2Unit")]
	public partial class TSieFileInfo : MarshalByRefObject, __n55dcf512b8b3d981086a5e3e
	{
		/// <summary>
		/// The getter and setter pass the value straight through FSoftwareProduct with no check, so
		/// null or an empty string is stored and returned as given; Browsable(true) keeps the
		/// property visible in property grids.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public String SoftwareProduct
		{
			get
			{
				String result = FSoftwareProduct;
				return result;
			}
			set
			{
				FSoftwareProduct = value;
			}
		}

		/// <summary>
		/// SoftwareVersion is kept as free text; nothing here parses or compares it as a version.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public String SoftwareVersion
		{
			get
			{
				String result = FSoftwareVersion;
				return result;
			}
			set
			{
				FSoftwareVersion = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public String CreatedBy
		{
			get
			{
				String result = FCreatedBy;
				return result;
			}
			set
			{
				FCreatedBy = value;
			}
		}

		/// <summary>
		/// The TDate attribute is placed on the property, on the getter's return value and on the
		/// setter's parameter, so code that inspects any of the three finds the same marker; the
		/// TDateTime itself goes into FCreatedDate unchanged.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[TDate]
		public TDateTime CreatedDate
		{
			[return: TDate]
			get
			{
				TDateTime result = FCreatedDate;
				return result;
			}
			[param: TDate]
			set
			{
				FCreatedDate = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public String Comment
		{
			get
			{
				String result = FComment;
				return result;
			}
			set
			{
				FComment = value;
			}
		}

		/// <summary>
		/// Because this method is protected internal virtual, a subclass can replace the copy-out
		/// step; the explicit interface member below calls this method, so that override is also
		/// used when the object is reached as __n55dcf512b8b3d981086a5e3e.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void __n55dcf512b8b3d981086a5e3e.AssignTo(MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}

		/// <summary>
		/// Passes the TFiler to TPersistentHelper; as with AssignTo, the interface forwarder below
		/// goes through this virtual.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}

		void __n55dcf512b8b3d981086a5e3e.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}

		/// <summary>
		/// Whatever TPersistentHelper reports for this object is returned, both here and through
		/// the interface forwarder below.
		/// </summary>
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}

		MarshalByRefObject __n55dcf512b8b3d981086a5e3e.GetOwner()
		{
			return GetOwner();
		}

		/// <summary>
		/// TPersistentHelper.Create(this) runs in the constructor body, after any field
		/// initializers, so the helper sees the instance before the caller receives it.
		/// </summary>
		public TSieFileInfo()
		{
			TPersistentHelper.Create(this);
		}

		/// <summary>
		/// Copying from Source is left entirely to TPersistentHelper; this class adds no
		/// per-property copy code of its own.
		/// </summary>
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual String GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class o : TClass
		{
			/// <summary>
			/// The base TClass constructor runs first; this body then binds the reference to
			/// TSieFileInfo by storing its type handle.
			/// </summary>
			public o()
			{
				FInstanceTypeHandle = typeof(TSieFileInfo).TypeHandle;
			}

			/// <summary>
			/// Builds a new TSieFileInfo through the parameterless constructor and returns it as
			/// Object, so callers must cast it.
			/// </summary>
			public virtual Object __n44d8890f883820620ec58307()
			{
				Object result = new TSieFileInfo();
				return result;
			}

			/// <summary>
			/// Assigns the o created here to ju, then forces TSieFileInfo's static constructor,
			/// which in turn initializes the unit type; RunClassConstructor does nothing when that
			/// constructor has already run.
			/// </summary>
			static o()
			{
				ju = new o();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSieFileInfo).TypeHandle);
            }
		}

		/// <summary>
		/// These class-level helpers take the class reference o as Self instead of an instance, so
		/// they can be called without creating a TSieFileInfo; each one only forwards to
		/// TObjectHelper.
		/// </summary>
		[TMethod(4u)]
		public static String ClassName(o Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(o Self, [In]String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(o Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(o Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(o Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(o Self, [In]String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static String MethodName(o Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public Object FieldAddress([In]String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the unit type's static constructor before any TSieFileInfo instance is created or
		/// static member is used.
		/// </summary>
		static TSieFileInfo()
		{
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SieModelPart2Unit.Units.SieModelPart2Unit).TypeHandle);
        }
	}
}

namespace SieModelPart2Unit
{
	[TUnitName("SieModelPart2Unit")]
	public partial class TSieCompany : MarshalByRefObject, __n55dcf512b8b3d981086a5e3e
	{
		/// <summary>
		/// Id is a plain string with no uniqueness or format check here; two companies can hold the
		/// same value.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public String Id
		{
			get
			{
				String result = FId;
				return result;
			}
			set
			{
				FId = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public String Name
		{
			get
			{
				String result = FName;
				return result;
			}
			set
			{
				FName = value;
			}
		}

		/// <summary>
		/// OrganizationalNumber and InvalidOrganizationalNumber use separate fields, so setting one
		/// leaves the other untouched.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public String OrganizationalNumber
		{
			get
			{
				String result = FOrganizationalNumber;
				return result;
			}
			set
			{
				FOrganizationalNumber = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public String InvalidOrganizationalNumber
		{
			get
			{
				String result = FInvalidOrganizationalNumber;
				return result;
			}
			set
			{
				FInvalidOrganizationalNumber = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public String AcquisitionNumber
		{
			get
			{
				String result = FAcquisitionNumber;
				return result;
			}
			set
			{
				FAcquisitionNumber = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public String ActivityNumber
		{
			get
			{
				String result = FActivityNumber;
				return result;
			}
			set
			{
				FActivityNumber = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public String Contact
		{
			get
			{
				String result = FContact;
				return result;
			}
			set
			{
				FContact = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public String AddressLine1
		{
			get
			{
				String result = FAddressLine1;
				return result;
			}
			set
			{
				FAddressLine1 = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public String PostAddress
		{
			get
			{
				String result = FPostAddress;
				return result;
			}
			set
			{
				FPostAddress = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public String PostCode
		{
			get
			{
				String result = FPostCode;
				return result;
			}
			set
			{
				FPostCode = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public String City
		{
			get
			{
				String result = FCity;
				return result;
			}
			set
			{
				FCity = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public String Telephone
		{
			get
			{
				String result = FTelephone;
				return result;
			}
			set
			{
				FTelephone = value;
			}
		}

		/// <summary>
		/// BranchCode is the only non-string property of TSieCompany; the int is stored as given,
		/// negative values included.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int BranchCode
		{
			get
			{
				int result = FBranchCode;
				return result;
			}
			set
			{
				FBranchCode = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public String CompanyType
		{
			get
			{
				String result = FCompanyType;
				return result;
			}
			set
			{
				FCompanyType = value;
			}
		}

		/// <summary>
		/// Uses the same delegation as TSieFileInfo.AssignTo, with the explicit interface member
		/// below routing to this virtual.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void __n55dcf512b8b3d981086a5e3e.AssignTo(MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}

		void __n55dcf512b8b3d981086a5e3e.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}

		MarshalByRefObject __n55dcf512b8b3d981086a5e3e.GetOwner()
		{
			return GetOwner();
		}

		/// <summary>
		/// Like TSieFileInfo, registers the new instance with TPersistentHelper.Create inside the
		/// constructor body.
		/// </summary>
		public TSieCompany()
		{
			TPersistentHelper.Create(this);
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual String GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class p : TClass
		{
			/// <summary>
			/// Ties the class reference p to TSieCompany's type handle.
			/// </summary>
			public p()
			{
				FInstanceTypeHandle = typeof(TSieCompany).TypeHandle;
			}

			/// <summary>
			/// Creates a TSieCompany with the parameterless constructor and returns it as Object.
			/// </summary>
			public virtual Object __n44d8890f883820620ec58307()
			{
				Object result = new TSieCompany();
				return result;
			}

			/// <summary>
			/// Assigns the p created here to jv, then makes sure TSieCompany's static constructor,
			/// and through it the unit type's, has run.
			/// </summary>
			static p()
			{
				jv = new p();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSieCompany).TypeHandle);
            }
		}

		/// <summary>
		/// As with o, the class-level calls take the class reference p as Self and forward to
		/// TObjectHelper.
		/// </summary>
		[TMethod(4u)]
		public static String ClassName(p Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(p Self, [In]String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(p Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(p Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(p Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(p Self, [In]String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static String MethodName(p Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public Object FieldAddress([In]String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// Message is passed by ref, so TObjectHelper.Dispatch can replace it and the caller sees
		/// the change.
		/// </summary>
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Performs the same unit initialization as TSieFileInfo's static constructor, so whichever
		/// class is touched first triggers it.
		/// </summary>
		static TSieCompany()
		{
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SieModelPart2Unit.Units.SieModelPart2Unit).TypeHandle);
        }
	}
}
