/*
 * Keeps the totals of the investments table up to date. The constructor registers the instance as
 * an observer on the table's model address. On a change or move event, Changed first rewrites each
 * row's nominal capital as shares times nominal value. It then sums the share, vote and
 * nominal-capital columns into their sum fields. Nominal capital is recomputed before it is
 * summed, so sum-nominal-capital reflects the freshly written row values. All addresses are fixed
 * strings into year 1 of the fundamental data.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using AuditStorageUnit;
using BaseAppStorageUnit;
using MvModelUnit;
using MvUtilsUnit;
using ClassReference = Borland.Delphi.__na21253d601aa31a4612b438b;

namespace MvCalculationUnit
{
    [TUnitNameAttribute("MvCalculationUnit")]
    public partial class TInvestmentSummation : IObserver
    {

        /// <summary>
        /// The storage unit given to the constructor. Every use casts it to TAuditStorageUnit with
        /// "as", so any other subtype gives null there.
        /// </summary>
        internal TBaseAppStorageUnit FAppStorageUnit;


        /// <summary>
        /// Other event kinds are ignored. The investments table and the three sum fields are all
        /// recomputed on every qualifying event, whichever row changed.
        /// </summary>
        internal void Changed(IObserverMessage Msg)
        {
            TObserverEvent ObserverEvent;

            var with_1 = FAppStorageUnit as TAuditStorageUnit;
            ObserverEvent = Msg.GetEvent();
            if ((ObserverEvent == TObserverEvent.oeChanged) || (ObserverEvent == TObserverEvent.oeMoved))
            {
                SumInvestmentNominalCapital(with_1, "/root/years[1]/fundamentaldata/fundamental data/investments");
                SumInvestment(with_1, "/root/years[1]/fundamentaldata/fundamental data/investments/number-of-share[1]", "/root/years[1]/fundamentaldata/fundamental data/sum-number-of-shares");
                SumInvestment(with_1, "/root/years[1]/fundamentaldata/fundamental data/investments/number-of-votes[1]", "/root/years[1]/fundamentaldata/fundamental data/sum-number-of-votes");
                SumInvestment(with_1, "/root/years[1]/fundamentaldata/fundamental data/investments/nominal-capital[1]", "/root/years[1]/fundamentaldata/fundamental data/sum-nominal-capital");
            }
        }
        void IObserver.Changed(IObserverMessage Msg)
        {
            Changed(Msg);
        }

        /// <summary>
        /// Builds a display name by wrapping the runtime class name, giving "- [" + name + "]".
        /// </summary>
        internal string GetObserverName()
        {
            string result = default;
            result = "- [" + TInvestmentSummation.ClassName(ClassType() as TMetaClass) + "]";
            return result;
        }
        string IObserver.GetObserverName()
        {
            return GetObserverName();
        }

        /// <summary>
        /// If AppStorageUnit is not a TAuditStorageUnit, with_1 is null and reading ModelManager
        /// throws a NullReferenceException. Registration happens here, so notifications can start
        /// as soon as construction finishes.
        /// </summary>
        public TInvestmentSummation(TBaseAppStorageUnit AppStorageUnit)
            : base()
        {
            FAppStorageUnit = AppStorageUnit;
            var with_1 = FAppStorageUnit as TAuditStorageUnit;
            with_1.ModelManager.RegisterObserverToModel(new TAddress("/root/years[1]/fundamentaldata/fundamental data/investments"), this, false);
        }
        public void Free() => TObjectHelper.Free(this);

        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);

        [TMethodAttribute(4)]
        public static string ClassName(TMetaClass Self) => TObjectHelper.ClassName(Self);

        [TMethodAttribute(4)]
        public static bool ClassNameIs(TMetaClass Self, [System.Runtime.InteropServices.In] string Name) => TObjectHelper.ClassNameIs(Self, Name);

        [TMethodAttribute(4)]
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static ClassReference ClassParent(TMetaClass Self) => TObjectHelper.ClassParent(Self);

        [TMethodAttribute(4)]
        public static Type ClassInfo(TMetaClass Self) => TObjectHelper.ClassInfo(Self);

        [TMethodAttribute(4)]
        public static bool InheritsFrom(TMetaClass Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);

        [TMethodAttribute(4)]
        public static MemberInfo MethodAddress(TMetaClass Self, [System.Runtime.InteropServices.In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        [TMethodAttribute(4)]
        public static string MethodName(TMetaClass Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([System.Runtime.InteropServices.In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        static TInvestmentSummation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.MvCalculationUnit).TypeHandle);
        }

        #region Implementation

        /// <summary>
        /// Does nothing if the address does not resolve to a TGridMd. Rows are counted from 1,
        /// while GetModel on a column is 0-based, hence i - 1. Column 1 holds the share count and
        /// column 3 the nominal value.
        /// </summary>
        static void SumInvestmentNominalCapital(TAuditStorageUnit aAuditStorageUnit, string aTabelAddress)
        {
            int i;
            int NoOfShares;
            double NominalCapital;
            double CalculatedNominalCapital;

            TGridMd Table = aAuditStorageUnit.ModelManager.GetModelWithAddress(aTabelAddress) as TGridMd;
            if (Table != null)
            {
                var with_1 = Table;
                CalculatedNominalCapital = 0;
                for (i = 1; i <= with_1.RowCount(); i++)
                {
                    // Example: 100 shares at 10.0 gives 1000.0 for that row. A zero or negative
                    // value in either cell gives 0 instead of a product.
                    NoOfShares = (with_1.GetModel(1).GetModel(i - 1) as TIntMd).ValueAsInteger();
                    NominalCapital = (with_1.GetModel(3).GetModel(i - 1) as TFloatMd).ValueAsFloat();
                    if ((NoOfShares > 0) && (NominalCapital > 0))
                        CalculatedNominalCapital = checked(NoOfShares * NominalCapital);
                    else
                        CalculatedNominalCapital = 0;
                    // The row is passed as the 1-based i, unlike the 0-based reads above. The
                    // nominal-capital cell is overwritten for every row.
                    TMvUtil.SetGridCell(with_1, "nominal-capital", i, CalculatedNominalCapital);
                }
            }
        }

        /// <summary>
        /// aColAddress points at the first cell of a column, and its Owner is taken as the whole
        /// column. Integer cells and float cells are summed into separate totals. Example: integer
        /// cells 10, 20 and 5 give SumInt 35.
        /// </summary>
        static void SumInvestment(TAuditStorageUnit aAuditStorageUnit, string aColAddress, string aSumAddress)
        {
            int i;
            TMd Model, SumModel;
            TColMd Col;
            int SumInt = 0;
            double SumFloat = 0;

            Model = aAuditStorageUnit.ModelManager.GetModelWithAddress(aColAddress);
            if (Model != null)
            {
                Col = Model.Owner as TColMd;
                for (i = 0; i <= checked(Col.ModelCount() - 1); i++)
                {
                    if (Col.GetModel(i) is TIntMd)
                        SumInt = SumInt + ((Col.GetModel(i) as TIntMd).Value);
                    else
                        if (Col.GetModel(i) is TFloatMd)
                        SumFloat = checked(SumFloat + ((Col.GetModel(i) as TFloatMd).Value));
                }
            }
            // The sum field gets the total that matches its own type, so an integer field receives
            // SumInt and a float field receives SumFloat. If the column was not found, both totals
            // are still 0 and 0 is written.
            SumModel = aAuditStorageUnit.ModelManager.GetModelWithAddress(aSumAddress);
            if (SumModel != null)
            {
                if (SumModel is TIntMd)
                    (SumModel as TIntMd).Value = SumInt;
                else
                    if (SumModel is TFloatMd)
                    (SumModel as TFloatMd).Value = SumFloat;
            }
        }
        #endregion
    }
}
