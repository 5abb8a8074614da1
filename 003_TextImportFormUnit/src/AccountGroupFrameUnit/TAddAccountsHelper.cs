/*
 * TAddAccountsHelper keeps a frame and two flags and passes them on when AddAccounts is called.
 * AddAccounts takes a database and an untyped argument, calls Frame.AddAccounts_ with that
 * database and the two stored flags, and returns null. The flags are set once in the constructor
 * and reused on every call, so a single instance always adds accounts with the same settings. The
 * DelphiObject region hands each object-model call to TObjectHelper.
 */
using System;
using AccountsDbUnit;
using Borland.Delphi;
using Borland.Vcl;
using System.Windows.Forms;
using Borland.Vcl.Units;
using AccountsManagerInterfaceUnit;
using AccountsManagerUIInterfaceUnit;
using AccountsManagerUIComponents;
using AccountsManagerUIResources;

namespace AccountGroupFrameUnit
{
    using __DelphiType = System.Type;

    class TAddAccountsHelper
    {
        /// <summary>
        /// Must be non-null before AddAccounts is called, because that method calls into it
        /// directly.
        /// </summary>
        public TAccountGroupFrame Frame;
        /// <summary>
        /// Stored by the constructor and passed unchanged to the frame on every AddAccounts call,
        /// together with OnlyAccountsWithLedgers.
        /// </summary>
        public bool IncludeInternalAccounts;
        public bool OnlyAccountsWithLedgers;
	    public TAddAccountsHelper(TAccountGroupFrame aFrame, bool aIncludeInternalAccounts, bool aOnlyAccountsWithLedgers)
        {
            Frame = aFrame;
            IncludeInternalAccounts = aIncludeInternalAccounts;
            OnlyAccountsWithLedgers = aOnlyAccountsWithLedgers;
        }

        /// <summary>
        /// The only effect is the frame call. Data is not read, and the result is always null.
        /// </summary>
        public object AddAccounts(TAccountsDatabase DB, object Data)
        {
            object ResultObj = null;
        	Frame.AddAccounts_(DB, IncludeInternalAccounts, OnlyAccountsWithLedgers);
        	return ResultObj;
        }

        #region DelphiObject
        /// <summary>
        /// These members hand the object-model operations to TObjectHelper, passing this instance
        /// or the given type.
        /// </summary>
        public void Free()
            { TObjectHelper.Free(this); }

        public __DelphiType ClassType()
            { return TObjectHelper.ClassType(this); }
        public static string ClassName(__DelphiType Self)
            { return TObjectHelper.ClassName(Self); }
        public static bool ClassNameIs(__DelphiType Self, string Name)
            { return TObjectHelper.ClassNameIs(Self, Name); }
        public static __DelphiType ClassParent(__DelphiType Self)
            { return TObjectHelper.ClassParent(Self); }
        public static System.Type ClassInfo(__DelphiType Self)
            { return TObjectHelper.ClassInfo(Self); }
        public static bool InheritsFrom(__DelphiType Self, __DelphiType AClass)
            { return TObjectHelper.InheritsFrom(Self, AClass); }
        public static System.Reflection.MemberInfo MethodAddress(__DelphiType Self, string AName)
            { return TObjectHelper.MethodAddress(Self, AName); }
        public static string MethodName(__DelphiType Self, System.Reflection.MemberInfo ACode)
            { return TObjectHelper.MethodName(Self, ACode); }
        public Object FieldAddress(string AName)
            { return TObjectHelper.FieldAddress(this, AName); }

        public void Dispatch(ref Object Message)
            { TObjectHelper.Dispatch(this, ref Message); }
        #endregion DelphiObject
    }}
