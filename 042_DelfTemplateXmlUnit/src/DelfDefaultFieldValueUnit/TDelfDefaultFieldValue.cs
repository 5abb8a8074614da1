/*
 * Pairs a field address with a default string value, reads the pair from an XML default-field node
 * and writes it back, and stores the value into a resolved field. The constructor chosen sets
 * where the address comes from. A node supplies the value and an address looked up through the
 * address manager singleton. A null node or a form id gives a new empty address and no value.
 * SetValue points that address at one instance, resolves it within a package and root, and stores
 * Value there.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using TTClass = Borland.Delphi.TClass;


namespace DelfDefaultFieldValueUnit
{
	[TUnitNameAttribute("DelfDefaultFieldValueUnit")]
	public partial class TDelfDefaultFieldValue
	{
		public String Kind;
		/// <summary>
		/// The form-id constructor and SetValue cast the object behind this to TDcCyveviaAddress,
		/// so it must be that type; the parameterless constructor leaves it null.
		/// </summary>
		public CyveviaAddressInterfaceUnit.ICyveviaAddress Address;
		public String Value;
		
		/// <summary>
		/// Chains with a null node so Address is already a new address when its Form is set; Value
		/// stays null.
		/// </summary>
		public TDelfDefaultFieldValue([In] String aFormId) : this((IXMLNode) null)
		{
			((DcCyveviaAddressUnit.TDcCyveviaAddress) Address.GetAsObject()).Form = aFormId;
		}
		
		public TDelfDefaultFieldValue([In] IXMLNode aNode) : base()
		{
			if (aNode != null)
			{
				DelfDefaultFieldsXmlUnit.IXMLDefaultFieldType XMLNode = (DelfDefaultFieldsXmlUnit.IXMLDefaultFieldType) aNode;
				Value = XMLNode.Value;
				Address = CyveviaAddressManagerUnit.TCyveviaAddressManager.GetInstance().GetAddress(XMLNode.Address);
			}
			else
			{
				Address = new DcCyveviaAddressUnit.TDcCyveviaAddress();
			}
		}
		
		public TDelfDefaultFieldValue()
		{
		}
		
		/// <summary>
		/// Leaves Instance and InstanceStatus changed on the shared Address object after the call
		/// returns.
		/// </summary>
		public void  SetValue([In] System.String PackageId, int RootId, int Instance, [DefaultParameterValue(false)] bool DontSetIfLocked)
		{
			DcCyveviaAddressUnit.TDcCyveviaAddress cyveviaAddress = (DcCyveviaAddressUnit.TDcCyveviaAddress) Address.GetAsObject();
			cyveviaAddress.InstanceStatus = DcCyveviaAddressUnit.TDcInstanceStatus.dcisUseInstance;
			cyveviaAddress.Instance = Instance;
			DelfAddressUnit.IDelfAddress address = cyveviaAddress.GetDelfAddress(PackageId, RootId);
			if (address == null)
			{
				throw ExceptionHelper.CreateFmt(TClass.From(typeof(System.Exception).TypeHandle), "TDelfDefaultFieldValue.SetValue: Field not found \"%s\"", new Object[] {cyveviaAddress.GetAsDebugString()});
			}
			// The lock is checked only when DontSetIfLocked is true; otherwise the value is
			// written even to a locked field.
			if (!DontSetIfLocked || !DelfAttributesUnit.TDelfAttributes.IsLocked(address))
				DelfAttributesUnit.TDelfAttributes.SetAllTypesAttribute(address, Value);
			
		}
		
		public void  Write([In] IXMLNode aNode)
		{
			((DelfDefaultFieldsXmlUnit.IXMLDefaultFieldType) aNode).Value = Value;
			// aNode must be castable to IXMLDefaultFieldType, and Address must be non-null.
			Address.SaveToXmlNode(((DelfDefaultFieldsXmlUnit.IXMLDefaultFieldType) aNode).Address);
		}
		
		public void  Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(TTClass))]
		public TTClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4)]
		public static System.String ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName((TTClass) Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(MetaClass Self, [In]System.String Name)
		{
			return TObjectHelper.ClassNameIs((TTClass) Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(TTClass))]
		public static TTClass ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent((TTClass) Self);
		}
		
		[TMethod(4)]
		public static System.Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo((TTClass) Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(MetaClass Self, TTClass AClass)
		{
			return TObjectHelper.InheritsFrom((TTClass) Self, AClass);
		}
		
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In]System.String AName)
		{
			return TObjectHelper.MethodAddress((TTClass) Self, AName);
		}
		
		[TMethod(4)]
		public static System.String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TTClass) Self, ACode);
		}
		
		public System.Object FieldAddress([In]System.String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void  Dispatch(ref System.Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the unit's class constructor to run before this type is first used.
		/// </summary>
		static TDelfDefaultFieldValue()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfDefaultFieldValueUnit.Units.DelfDefaultFieldValueUnit).TypeHandle);;
		}
	}
}
