/*
 * Defines TOpeningBalance and TClosingBalance, two classes that each carry a text and an integer
 * identifier, an account id, an amount and a quantity. They have the same members with the same
 * bodies. Neither refers to the other or to any journal, so both can be created freely, with or
 * without an integer id. The account id is stored as text, with an integer view that parses on
 * read and formats on write. Both classes trigger the same unit class constructor before first
 * use.
 */
namespace SieModelPart2Unit
{
    using System;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl.Units;
    
    
    [TUnitNameAttribute("SieModelPart2Unit")]
    public partial class TOpeningBalance
    {
        /// <summary>
        /// Text identifier. No constructor sets it; only the UniqueId setter does.
        /// </summary>
        internal string FUniqueId;
        /// <summary>
        /// Integer identifier stored by CreateWithUniqueId; it is 0 after the parameterless
        /// constructor.
        /// </summary>
        internal int FUniqueId2;
        /// <summary>
        /// Holds the account as text. IntAccountId derives its value from this field and overwrites
        /// it when assigned.
        /// </summary>
        internal string FAccountId;
        /// <summary>
        /// Stored as given, with no sign rule. This differs from ledger lines, where the sign
        /// decides between debit and credit.
        /// </summary>
        internal Currency FAmount;
        internal Currency FQuantity;
        
        /// <summary>
        /// Example: '2440' gives 2440, while '24x0', an empty id, or a number beyond the int range
        /// gives 0 through StrToIntDef's default.
        /// </summary>
        internal int GetIntAccountId()
        {
            int result = default(int);
            
            result = Borland.Vcl.Units.SysUtils.StrToIntDef(this.FAccountId, 0);
            return result;
        }
        
        /// <summary>
        /// Stores the plain decimal form, so an id '0099' read as 99 and written back becomes '99'.
        /// </summary>
        internal void SetIntAccountId(int AIntAccountId)
        {
            this.FAccountId = Borland.Vcl.Units.SysUtils.IntToStr(AIntAccountId);
        }
        
        /// <summary>
        /// Sets only the integer id; every other field keeps its default. AMarker is never read and
        /// only separates this overload from the parameterless one.
        /// </summary>
        [TIdentifierAttribute("CreateWithUniqueId")]
        public TOpeningBalance(int AUniqueId2, TUniqueIdMarker AMarker = TUniqueIdMarker.Default)
        {
            this.FUniqueId2 = AUniqueId2;
        }
        
        /// <summary>
        /// Leaves every field at its default, so UniqueId2 is 0 and the string fields are null.
        /// </summary>
        public TOpeningBalance()
        {
        }
        
        [System.ComponentModel.Browsable(true)]
        public string UniqueId
        {
            get
            {
                string result = default(string);
                
                result = this.FUniqueId;
                return result;
            }
            set
            {
                this.FUniqueId = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public int UniqueId2
        {
            get
            {
                int result = default(int);
                
                result = this.FUniqueId2;
                return result;
            }
            set
            {
                this.FUniqueId2 = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string AccountId
        {
            get
            {
                string result = default(string);
                
                result = this.FAccountId;
                return result;
            }
            set
            {
                this.FAccountId = value;
            }
        }
        
        /// <summary>
        /// Parses AccountId on every read, so the value follows later changes to AccountId.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int IntAccountId
        {
            get
            {
                int result = default(int);
                
                result = this.GetIntAccountId();
                return result;
            }
            set
            {
                this.SetIntAccountId(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public Currency Amount
        {
            get
            {
                Currency result = default(Currency);
                
                result = this.FAmount;
                return result;
            }
            set
            {
                this.FAmount = value;
            }
        }
        
        /// <summary>
        /// Kept apart from Amount; nothing in this class ties the two together.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Currency Quantity
        {
            get
            {
                Currency result = default(Currency);
                
                result = this.FQuantity;
                return result;
            }
            set
            {
                this.FQuantity = value;
            }
        }
        /// <summary>
        /// Free and the static class helpers below forward to TObjectHelper; the statics take the
        /// instance as Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(4u)]
        public static string ClassName(ac Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(ac Self, [In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(ac Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(ac Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(ac Self, __na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ac Self, [In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(ac Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Both classes here trigger the same Units.SieModelPart2Unit class constructor. The
        /// runtime runs it at most once, from whichever class is used first.
        /// </summary>
        static TOpeningBalance()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.SieModelPart2Unit).TypeHandle);
        }
        
        /// <summary>
        /// Marker enum used only as the optional last parameter of the id constructor.
        /// </summary>
        public enum TUniqueIdMarker : byte
        {
            Default = 0,
        }
    }
    
    [TUnitNameAttribute("SieModelPart2Unit")]
    public partial class TClosingBalance
    {
        /// <summary>
        /// Text identifier, set only through UniqueId.
        /// </summary>
        internal string FUniqueId;
        /// <summary>
        /// Integer identifier. CreateWithUniqueId stores it, and the parameterless constructor
        /// leaves it at 0.
        /// </summary>
        internal int FUniqueId2;
        /// <summary>
        /// Holds the account as text; IntAccountId reads from it and overwrites it.
        /// </summary>
        internal string FAccountId;
        /// <summary>
        /// Stored exactly as assigned; this class applies no sign or range rule to it.
        /// </summary>
        internal Currency FAmount;
        internal Currency FQuantity;
        
        /// <summary>
        /// Parses the same way as TOpeningBalance: invalid or out-of-range text yields 0, so '3010'
        /// gives 3010 and 'abc' gives 0.
        /// </summary>
        internal int GetIntAccountId()
        {
            int result = default(int);
            
            result = Borland.Vcl.Units.SysUtils.StrToIntDef(this.FAccountId, 0);
            return result;
        }
        
        /// <summary>
        /// Overwrites the text with the decimal form of the number, dropping any leading zeros the
        /// old text had.
        /// </summary>
        internal void SetIntAccountId(int AIntAccountId)
        {
            this.FAccountId = Borland.Vcl.Units.SysUtils.IntToStr(AIntAccountId);
        }
        
        /// <summary>
        /// Stores only the integer id; AMarker is never read.
        /// </summary>
        [TIdentifierAttribute("CreateWithUniqueId")]
        public TClosingBalance(int AUniqueId2, TUniqueIdMarker AMarker = TUniqueIdMarker.Default)
        {
            this.FUniqueId2 = AUniqueId2;
        }
        
        /// <summary>
        /// Leaves all fields at their defaults: identifiers 0 or null, and no account id.
        /// </summary>
        public TClosingBalance()
        {
        }
        
        [System.ComponentModel.Browsable(true)]
        public string UniqueId
        {
            get
            {
                string result = default(string);
                
                result = this.FUniqueId;
                return result;
            }
            set
            {
                this.FUniqueId = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public int UniqueId2
        {
            get
            {
                int result = default(int);
                
                result = this.FUniqueId2;
                return result;
            }
            set
            {
                this.FUniqueId2 = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string AccountId
        {
            get
            {
                string result = default(string);
                
                result = this.FAccountId;
                return result;
            }
            set
            {
                this.FAccountId = value;
            }
        }
        
        /// <summary>
        /// Parsed from AccountId on every read; assigning it replaces AccountId.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int IntAccountId
        {
            get
            {
                int result = default(int);
                
                result = this.GetIntAccountId();
                return result;
            }
            set
            {
                this.SetIntAccountId(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public Currency Amount
        {
            get
            {
                Currency result = default(Currency);
                
                result = this.FAmount;
                return result;
            }
            set
            {
                this.FAmount = value;
            }
        }
        
        /// <summary>
        /// Independent of Amount; no rule here links the two.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Currency Quantity
        {
            get
            {
                Currency result = default(Currency);
                
                result = this.FQuantity;
                return result;
            }
            set
            {
                this.FQuantity = value;
            }
        }
        /// <summary>
        /// Free and the static class helpers below forward to TObjectHelper; the statics take the
        /// instance as Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(4u)]
        public static string ClassName(ae Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(ae Self, [In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(ae Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(ae Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(ae Self, __na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ae Self, [In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(ae Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Shares the unit class constructor with TOpeningBalance, so whichever class is used first
        /// runs it.
        /// </summary>
        static TClosingBalance()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.SieModelPart2Unit).TypeHandle);
        }
        
        /// <summary>
        /// Marker enum that appears only in the id constructor's signature.
        /// </summary>
        public enum TUniqueIdMarker : byte
        {
            Default = 0,
        }
    }
}
