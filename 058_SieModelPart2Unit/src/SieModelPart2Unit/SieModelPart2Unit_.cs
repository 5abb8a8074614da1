/*
 * Four association records each link an item named by an SIE object key to a second item: a ledger
 * entry, a balance, an object opening balance or an object closing balance. Every key is stored as
 * a string half plus an int half. Each class exposes its keys as designer-visible properties and
 * adds TObject-style members that all forward to TObjectHelper. Class-level queries receive a
 * MetaClass argument and cast it to TClass before forwarding. Each static constructor forces the
 * SieModelPart2Unit unit initializer to run before the class is first used.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using _TClass = Borland.Delphi.TClass;

namespace SieModelPart2Unit
{
    [TUnitName("SieModelPart2Unit")]
    public partial class TLedgerEntryObjectAssociation
    {
        /// <summary>
        /// The two halves of the SIE object key are separate fields, and nothing here checks that
        /// both are set or that they belong together.
        /// </summary>
        internal string FSieObjectUniqueId;
        internal int FSieObjectUniqueId2;
        /// <summary>
        /// Key of the linked ledger entry, held in the same string-plus-int form as the SIE object
        /// key.
        /// </summary>
        internal string FLedgerEntryUniqueId;
        internal int FLedgerEntryUniqueId2;
        /// <summary>
        /// Browsable(true) keeps the property visible in property grids and designers. Getter and
        /// setter touch only the backing field, so a null string or any int value is stored exactly
        /// as given.
        /// </summary>
        [Browsable(true)]
        public string SieObjectUniqueId
        {
            get { string result = FSieObjectUniqueId; return result; }
            set { FSieObjectUniqueId = value; }
        }
        [Browsable(true)]
        public int SieObjectUniqueId2
        {
            get { int result = FSieObjectUniqueId2; return result; }
            set { FSieObjectUniqueId2 = value; }
        }
        [Browsable(true)]
        public string LedgerEntryUniqueId
        {
            get { string result = FLedgerEntryUniqueId; return result; }
            set { FLedgerEntryUniqueId = value; }
        }
        [Browsable(true)]
        public int LedgerEntryUniqueId2
        {
            get { int result = FLedgerEntryUniqueId2; return result; }
            set { FLedgerEntryUniqueId2 = value; }
        }
        /// <summary>
        /// Instance-level TObject-style members: both pass this instance to TObjectHelper and
        /// return its result unchanged.
        /// </summary>
        public void Free() { TObjectHelper.Free(this); }
        [return: TAliasType(typeof(_TClass))]
        public _TClass ClassType() { return TObjectHelper.ClassType(this); }
        /// <summary>
        /// Class-level members are static and take the metaclass as an explicit Self argument. Each
        /// one casts Self to TClass and forwards to the TObjectHelper method of the same name.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(TLedgerEntryObjectAssociation.MetaClass Self)
        {
            return TObjectHelper.ClassName((_TClass)Self);
        }
        /// <summary>
        /// Name comparison is left entirely to TObjectHelper.ClassNameIs; this wrapper adds no
        /// matching rules of its own.
        /// </summary>
        [TMethod(4u)]
        public static bool ClassNameIs(TLedgerEntryObjectAssociation.MetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((_TClass)Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(_TClass))]
        public static _TClass ClassParent(TLedgerEntryObjectAssociation.MetaClass Self)
        {
            return TObjectHelper.ClassParent((_TClass)Self);
        }
        /// <summary>
        /// Returns a System.Type, so reflection over the class goes through the standard .NET type
        /// object.
        /// </summary>
        [TMethod(4u)]
        public static Type ClassInfo(TLedgerEntryObjectAssociation.MetaClass Self)
        {
            return TObjectHelper.ClassInfo((_TClass)Self);
        }
        /// <summary>
        /// Only Self is converted to TClass; AClass is already a TClass and is passed through as
        /// is.
        /// </summary>
        [TMethod(4u)]
        public static bool InheritsFrom(TLedgerEntryObjectAssociation.MetaClass Self, _TClass AClass)
        {
            return TObjectHelper.InheritsFrom((_TClass)Self, AClass);
        }
        /// <summary>
        /// MethodAddress maps a name to a MemberInfo, and MethodName maps a MemberInfo back to a
        /// name; TObjectHelper resolves both for this metaclass.
        /// </summary>
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TLedgerEntryObjectAssociation.MetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((_TClass)Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(TLedgerEntryObjectAssociation.MetaClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((_TClass)Self, ACode);
        }
        /// <summary>
        /// Unlike the class-level queries, FieldAddress and Dispatch work on the instance and hand
        /// this to TObjectHelper.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        /// <summary>
        /// Message is passed by reference, so TObjectHelper.Dispatch can replace the caller's
        /// object.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// RunClassConstructor runs the SieModelPart2Unit type initializer if it has not run yet,
        /// so unit-level setup is done before this class is used.
        /// </summary>
        static TLedgerEntryObjectAssociation()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::SieModelPart2Unit.Units.SieModelPart2Unit).TypeHandle);
        }
    }

    [TUnitName("SieModelPart2Unit")]
    public partial class TBalanceObjectAssociation
    {
        /// <summary>
        /// Same layout as TLedgerEntryObjectAssociation, except that the second key names a
        /// balance.
        /// </summary>
        internal string FSieObjectUniqueId;
        internal int FSieObjectUniqueId2;
        /// <summary>
        /// A new instance holds null in the string half and 0 in the int half until the setters are
        /// called.
        /// </summary>
        internal string FBalanceUniqueId;
        internal int FBalanceUniqueId2;
        /// <summary>
        /// Setters do no validation and raise no change notification, so assigning a key has no
        /// effect beyond the field write.
        /// </summary>
        [Browsable(true)]
        public string SieObjectUniqueId
        {
            get { string result = FSieObjectUniqueId; return result; }
            set { FSieObjectUniqueId = value; }
        }
        [Browsable(true)]
        public int SieObjectUniqueId2
        {
            get { int result = FSieObjectUniqueId2; return result; }
            set { FSieObjectUniqueId2 = value; }
        }
        [Browsable(true)]
        public string BalanceUniqueId
        {
            get { string result = FBalanceUniqueId; return result; }
            set { FBalanceUniqueId = value; }
        }
        [Browsable(true)]
        public int BalanceUniqueId2
        {
            get { int result = FBalanceUniqueId2; return result; }
            set { FBalanceUniqueId2 = value; }
        }
        /// <summary>
        /// Free and ClassType forward to TObjectHelper exactly as in the ledger-entry association.
        /// </summary>
        public void Free() { TObjectHelper.Free(this); }
        [return: TAliasType(typeof(_TClass))]
        public _TClass ClassType() { return TObjectHelper.ClassType(this); }
        [TMethod(4u)]
        public static string ClassName(TBalanceObjectAssociation.MetaClass Self)
        {
            return TObjectHelper.ClassName((_TClass)Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(TBalanceObjectAssociation.MetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((_TClass)Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(_TClass))]
        public static _TClass ClassParent(TBalanceObjectAssociation.MetaClass Self)
        {
            return TObjectHelper.ClassParent((_TClass)Self);
        }
        [TMethod(4u)]
        public static Type ClassInfo(TBalanceObjectAssociation.MetaClass Self)
        {
            return TObjectHelper.ClassInfo((_TClass)Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(TBalanceObjectAssociation.MetaClass Self, _TClass AClass)
        {
            return TObjectHelper.InheritsFrom((_TClass)Self, AClass);
        }
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TBalanceObjectAssociation.MetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((_TClass)Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(TBalanceObjectAssociation.MetaClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((_TClass)Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// All four associations trigger the same unit initializer. Whichever class is touched
        /// first runs it, and later calls find it already done.
        /// </summary>
        static TBalanceObjectAssociation()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::SieModelPart2Unit.Units.SieModelPart2Unit).TypeHandle);
        }
    }

    [TUnitName("SieModelPart2Unit")]
    public partial class TObjectOpeningBalanceObjectAssociation
    {
        /// <summary>
        /// Links an SIE object key to an object opening balance key. Only the names of the second
        /// key differ from the other associations.
        /// </summary>
        internal string FSieObjectUniqueId;
        internal int FSieObjectUniqueId2;
        internal string FObjectOpeningBalanceUniqueId;
        internal int FObjectOpeningBalanceUniqueId2;
        [Browsable(true)]
        public string SieObjectUniqueId
        {
            get { string result = FSieObjectUniqueId; return result; }
            set { FSieObjectUniqueId = value; }
        }
        [Browsable(true)]
        public int SieObjectUniqueId2
        {
            get { int result = FSieObjectUniqueId2; return result; }
            set { FSieObjectUniqueId2 = value; }
        }
        [Browsable(true)]
        public string ObjectOpeningBalanceUniqueId
        {
            get { string result = FObjectOpeningBalanceUniqueId; return result; }
            set { FObjectOpeningBalanceUniqueId = value; }
        }
        [Browsable(true)]
        public int ObjectOpeningBalanceUniqueId2
        {
            get { int result = FObjectOpeningBalanceUniqueId2; return result; }
            set { FObjectOpeningBalanceUniqueId2 = value; }
        }
        public void Free() { TObjectHelper.Free(this); }
        [return: TAliasType(typeof(_TClass))]
        public _TClass ClassType() { return TObjectHelper.ClassType(this); }
        /// <summary>
        /// Self is the opening-balance metaclass, cast to TClass before TObjectHelper sees it.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(TObjectOpeningBalanceObjectAssociation.MetaClass Self)
        {
            return TObjectHelper.ClassName((_TClass)Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(TObjectOpeningBalanceObjectAssociation.MetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((_TClass)Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(_TClass))]
        public static _TClass ClassParent(TObjectOpeningBalanceObjectAssociation.MetaClass Self)
        {
            return TObjectHelper.ClassParent((_TClass)Self);
        }
        [TMethod(4u)]
        public static Type ClassInfo(TObjectOpeningBalanceObjectAssociation.MetaClass Self)
        {
            return TObjectHelper.ClassInfo((_TClass)Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(TObjectOpeningBalanceObjectAssociation.MetaClass Self, _TClass AClass)
        {
            return TObjectHelper.InheritsFrom((_TClass)Self, AClass);
        }
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TObjectOpeningBalanceObjectAssociation.MetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((_TClass)Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(TObjectOpeningBalanceObjectAssociation.MetaClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((_TClass)Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Runs the shared unit initializer before first use, as the other associations do.
        /// </summary>
        static TObjectOpeningBalanceObjectAssociation()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::SieModelPart2Unit.Units.SieModelPart2Unit).TypeHandle);
        }
    }

    [TUnitName("SieModelPart2Unit")]
    public partial class TObjectClosingBalanceObjectAssociation
    {
        /// <summary>
        /// Closing-balance counterpart of TObjectOpeningBalanceObjectAssociation, with the same key
        /// pairs and forwarding members.
        /// </summary>
        internal string FSieObjectUniqueId;
        internal int FSieObjectUniqueId2;
        internal string FObjectClosingBalanceUniqueId;
        internal int FObjectClosingBalanceUniqueId2;
        [Browsable(true)]
        public string SieObjectUniqueId
        {
            get { string result = FSieObjectUniqueId; return result; }
            set { FSieObjectUniqueId = value; }
        }
        [Browsable(true)]
        public int SieObjectUniqueId2
        {
            get { int result = FSieObjectUniqueId2; return result; }
            set { FSieObjectUniqueId2 = value; }
        }
        [Browsable(true)]
        public string ObjectClosingBalanceUniqueId
        {
            get { string result = FObjectClosingBalanceUniqueId; return result; }
            set { FObjectClosingBalanceUniqueId = value; }
        }
        [Browsable(true)]
        public int ObjectClosingBalanceUniqueId2
        {
            get { int result = FObjectClosingBalanceUniqueId2; return result; }
            set { FObjectClosingBalanceUniqueId2 = value; }
        }
        public void Free() { TObjectHelper.Free(this); }
        [return: TAliasType(typeof(_TClass))]
        public _TClass ClassType() { return TObjectHelper.ClassType(this); }
        [TMethod(4u)]
        public static string ClassName(TObjectClosingBalanceObjectAssociation.MetaClass Self)
        {
            return TObjectHelper.ClassName((_TClass)Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(TObjectClosingBalanceObjectAssociation.MetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((_TClass)Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(_TClass))]
        public static _TClass ClassParent(TObjectClosingBalanceObjectAssociation.MetaClass Self)
        {
            return TObjectHelper.ClassParent((_TClass)Self);
        }
        [TMethod(4u)]
        public static Type ClassInfo(TObjectClosingBalanceObjectAssociation.MetaClass Self)
        {
            return TObjectHelper.ClassInfo((_TClass)Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(TObjectClosingBalanceObjectAssociation.MetaClass Self, _TClass AClass)
        {
            return TObjectHelper.InheritsFrom((_TClass)Self, AClass);
        }
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TObjectClosingBalanceObjectAssociation.MetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((_TClass)Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(TObjectClosingBalanceObjectAssociation.MetaClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((_TClass)Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Forces the SieModelPart2Unit initializer, as in the other three classes.
        /// </summary>
        static TObjectClosingBalanceObjectAssociation()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::SieModelPart2Unit.Units.SieModelPart2Unit).TypeHandle);
        }
    }
}
