/*
 * TGetDataHelper keeps a frame and three Currency totals and passes them to Frame.GetData_ when
 * GetData is called. The totals are passed by reference, so any values the frame writes stay in
 * this helper's fields after the call. The caller can then read SumDebit, SumCredit and
 * BalanceChange from the helper. GetData itself always returns null, and the DelphiObject region
 * hands object-model calls to TObjectHelper.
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

namespace AccountLedgerEntryFrameUnit
{
	using __DelphiType = System.Type;

	class TGetDataHelper
	{
		public TAccountLedgerEntryFrame Frame;
		/// <summary>
		/// Holds the constructor's value at first and whatever GetData_ writes after each GetData
		/// call; SumCredit and BalanceChange work the same way.
		/// </summary>
		public Currency SumDebit;
		public Currency SumCredit;
		public Currency BalanceChange;
		public TGetDataHelper(TAccountLedgerEntryFrame aFrame, Currency aSumDebit, Currency aSumCredit, Currency aBalanceChange)
        {
            Frame = aFrame;			
            SumDebit = aSumDebit;
            SumCredit = aSumCredit;
            BalanceChange = aBalanceChange;
        }

        /// <summary>
        /// Because the fields are passed with ref, the frame's assignments land in this object. For
        /// example, built with zeros, SumDebit reads whatever total the frame assigned once the
        /// call returns. Data is not read, and the result is always null.
        /// </summary>
        public object GetData(TAccountsDatabase DB, object Data)
        {
            object ResultObj = null;
        	Frame.GetData_(DB, ref SumDebit, ref SumCredit, ref BalanceChange);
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
    }
}
