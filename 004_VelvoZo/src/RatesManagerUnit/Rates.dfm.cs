/*
 * Serves rate values from a shared static rate tree and flags rate fields on forms for refreshing.
 * GetValue finds a named group in FRates, sorts it, and walks back from its last entry to the
 * first rate that matches the requested year and period or kind. The default-value overloads turn
 * a zero or missing result into the caller's default. UpdateFields asks the form interface for
 * every form of a package and root; for each one, TUpdateRateFields walks the form's metadata,
 * remembers each table's row count and sets the rateNeedsUpdate attribute on the fields that
 * follow. ReleaseInstance frees the shared tree.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using PelviZo;

namespace RatesManagerUnit
{
    using RatesXml;

    [TUnitName("RatesManagerUnit")]
    public partial class TRatesManager
    {
        /// <summary>
        /// Shared rate tree read by GetRates and GetValue; ReleaseInstance frees it and sets it
        /// back to null.
        /// </summary>
        protected internal static TRatesXml FRates;
        /// <summary>
        /// Reported by Ready; while false, GetValue returns 0 or throws instead of reading FRates.
        /// </summary>
        protected internal static bool FReady;
        protected internal static TRatesManager FInstance;
        protected internal static TDateTime FLastUpdate;

        internal partial class TUpdateRateFields
        {
            internal DelfAddressUnit.IDelfAddress FFormAddress;
            internal int FPageIndex;
            /// <summary>
            /// Row count of the most recent table met in the walk; it stays set for the fields that
            /// follow.
            /// </summary>
            internal int FRowCount;

            /// <summary>
            /// Callback that IterateMetadata invokes per metadata object of the form: a page bumps
            /// FPageIndex, a table stores its RowCount attribute, and a field gets rateNeedsUpdate
            /// set. Fields return imsNextField; every other tag returns imsNext.
            /// </summary>
            protected internal DelfInterfaceUnit.TIterateMetadataState IterateMetadataEvent(DelfTypesUnit.TMetaObj Meta, bool InEndless, bool InField, object Data)
            {
                DelfInterfaceUnit.TIterateMetadataState ret = DelfInterfaceUnit.TIterateMetadataState.imsNext;
                int Index;
                DelfAddressUnit.IDelfAddress Addr;
                switch (Meta.MetaTag)
                {
                    case DelfTypesUnit.TMetaTag.tMetaPage:
                        // FPageIndex starts at 0 because the constructor does not set it, so the
                        // first page makes it 1 and each later page adds one; -1 would also map to
                        // 1.
                        FPageIndex = Borland.Vcl.Units.Math.IfThen(FPageIndex == -1, 1, FPageIndex + 1);
                        break;
                    case DelfTypesUnit.TMetaTag.tMetaTable:
                        Addr = DelfAddressUnit.TDelfAddressFactory.New(Meta.BinPath, true);
                        // The row count is read from an attribute on the table's path; if the
                        // extended address is null, FRowCount keeps its previous value.
                        Addr = Addr.NewExtendWithAttribute("RowCount", true);
                        if (Addr != null)
                        {
                            FRowCount = DelfAttributesUnit.TDelfAttributes.GetIntAttribute(Addr);
                        }
                        break;
                    case DelfTypesUnit.TMetaTag.tMetaField:
                        Addr = DelfAddressUnit.TDelfAddressFactory.New(Meta.BinPath, true);
                        if (Addr != null)
                        {
                            // In an endless section the field repeats per row, so the row is moved
                            // through 0 to FRowCount-1: with FRowCount 3, rows 0, 1 and 2 are
                            // flagged; with 0, none are.
                            if (InEndless)
                            {
                                for (Index = 0; Index < FRowCount; ++Index)
                                {
                                    // SetRateNeedsUpdate reassigns only its own parameter, so this
                                    // Addr still refers to the field and just its row changes per
                                    // pass.
                                    Addr.BinPath.Row = Index;
                                    SetRateNeedsUpdate(Addr);
                                }
                            }
                            else
                            {
                                SetRateNeedsUpdate(Addr);
                            }
                        }
                        ret = DelfInterfaceUnit.TIterateMetadataState.imsNextField;
                        break;
                }

                return ret;
            }

            internal TUpdateRateFields(DelfAddressUnit.IDelfAddress AFormAddress)
            {
                FFormAddress = AFormAddress;
            }

            [TMethod(4u)]
            internal static void Execute(TUpdateRateFieldsClass Self, DelfAddressUnit.IDelfAddress AFormAddress)
            {
                TUpdateRateFields LRates = new TUpdateRateFields(AFormAddress);
                try
                {
                    DelfInterfaceUnit.TDelfInterface.GetInstance().IterateMetadata(new DelfInterfaceUnit.TIterateMetadataEvent(LRates.IterateMetadataEvent), LRates.FFormAddress, null);
                }
                finally
                {
                    LRates.Free();
                }
            }

            /// <summary>
            /// Free, ClassType and the class-level helpers below forward to TObjectHelper with this
            /// instance or the class reference.
            /// </summary>
            public void Free()
            {
                TObjectHelper.Free(this);
            }

            public TClass ClassType()
            {
                return TObjectHelper.ClassType(this);
            }

            [TMethod(4u)]
            public static string ClassName(TUpdateRateFieldsClass Self)
            {
                return TObjectHelper.ClassName(Self);
            }

            [TMethod(4u)]
            public static bool ClassNameIs(TUpdateRateFieldsClass Self, string Name)
            {
                return TObjectHelper.ClassNameIs(Self, Name);
            }

            [TMethod(4u)]
            public static TClass ClassParent(TUpdateRateFieldsClass Self)
            {
                return TObjectHelper.ClassParent(Self);
            }

            [TMethod(4u)]
            public static Type ClassInfo(TUpdateRateFieldsClass Self)
            {
                return TObjectHelper.ClassInfo(Self);
            }

            [TMethod(4u)]
            public static bool InheritsFrom(TUpdateRateFieldsClass Self, TClass AClass)
            {
                return TObjectHelper.InheritsFrom(Self, AClass);
            }

            [TMethod(4u)]
            public static System.Reflection.MemberInfo MethodAddress(TUpdateRateFieldsClass Self, string AName)
            {
                return TObjectHelper.MethodAddress(Self, AName);
            }

            [TMethod(4u)]
            public static string MethodName(TUpdateRateFieldsClass Self, System.Reflection.MemberInfo ACode)
            {
                return TObjectHelper.MethodName(Self, ACode);
            }

            public object FieldAddress(string AName)
            {
                return TObjectHelper.FieldAddress(this, AName);
            }

            public void Dispatch(ref object Message)
            {
                TObjectHelper.Dispatch(this, ref Message);
            }

            static TUpdateRateFields()
            {
                RuntimeHelpers.RunClassConstructor(typeof(Units.RatesManagerUnit).TypeHandle);
            }

            /// <summary>
            /// Extends the field address with the rateNeedsUpdate attribute and sets it to true; a
            /// null extended address means nothing is written.
            /// </summary>
            private static void SetRateNeedsUpdate(DelfAddressUnit.IDelfAddress Addr)
            {
                Addr = Addr.NewExtendWithAttribute("rateNeedsUpdate", false);
                if (Addr != null)
                {
                    DelfAttributesUnit.TDelfAttributes.SetBoolAttribute(Addr, true);
                }
            }
        }

        [TMethod(4u)]
        internal static void ReleaseInstance(TRatesManagerClass Self)
        {
            if (FRates != null)
            {
                object LRates = FRates;
                SysUtils.FreeAndNil(ref LRates);
                FRates = LRates as TRatesXml;
            }
        }

        [TMethod(4u)]
        public static bool Ready(TRatesManagerClass Self)
        {
            return FReady;
        }

        [TMethod(4u)]
        public static double GetValue(TRatesManagerClass Self, string AGroupName, ushort AYear, double ADefaultValue)
        {
            double ret = GetValue(Self, AGroupName, AYear, false);
            if (ret == 0.0)
            {
                ret = ADefaultValue;
            }

            return ret;
        }

        [TMethod(4u)]
        public static double GetValue(TRatesManagerClass Self, string AGroupName, ushort AYear, string AParam, double ADefaultValue)
        {
            double ret = GetValue(Self, AGroupName, AYear, AParam, false);
            if (ret == 0.0)
            {
                ret = ADefaultValue;
            }

            return ret;
        }

        [TMethod(4u)]
        public static double GetValue(TRatesManagerClass Self, string AGroupName, ushort AYear, bool ARaiseException = true)
        {
            return GetValue(Self, AGroupName, AYear, "", ARaiseException);
        }

        [TMethod(4u)]
        public static double GetValue(TRatesManagerClass Self, string AGroupName, ushort AYear, string AParam, bool ARaiseException = true)
        {
            int Index, LPeriod = 0;
            TRateGroupXml LGroup;
            double ret = 0.0;

            // True means skip the rate: its year is after AYear; or, periodic, its year is not
            // before AYear and its period exceeds LPeriod; or, non-periodic, its non-empty Kind
            // differs from AParam ignoring case. With AYear 7 and AParam "3", a periodic rate of
            // year 7 period 4 is skipped, one of year 7 period 2 is taken.
            bool DoesFitCriterion(TRateXml Rate)
            {
                bool DoesFitCriterionRet = AYear < Rate.Year;
                if (LGroup.Periodic)
                {
                    DoesFitCriterionRet = DoesFitCriterionRet || (AYear <= Rate.Year && LPeriod < Rate.Period);
                }
                else if (Rate.Kind != "")
                {
                    DoesFitCriterionRet = DoesFitCriterionRet || !SysUtils.AnsiSameText(Rate.Kind, AParam);
                }

                return DoesFitCriterionRet;
            }

            if (Ready(Self))
            {
                LGroup = GetRates(TRatesManagerClass.Instance).GetRateGroup(AGroupName);
                if ((LGroup != null) && (LGroup.Count > 0))
                {
                    if (LGroup.Periodic)
                    {
                        // Empty or non-numeric AParam becomes 99, so only rates with a period
                        // above 99 are rejected for their period.
                        LPeriod = SysUtils.StrToIntDef(AParam, 99);
                    }

                    // Sorts the group in place with the unit's SortByAr comparer; the backward
                    // scan reads positions in this order.
                    LGroup.Sort();
                    for (Index = LGroup.Count - 1; Index > 0; Index--)
                    {
                        if (!DoesFitCriterion(LGroup[Index]))
                        {
                            break;
                        }
                    }

                    // Value parses the rate's text content, so a malformed number raises here.
                    ret = LGroup[Index].Value;
                }
                else if (ARaiseException)
                {
                    throw new ERatesException(Borland.Delphi.Units.System.LoadResString(typeof(Units.RatesManagerUnit), "RatesManagerUnit:RatesInvalidGroup"));
                }
            }
            else if (ARaiseException)
            {
                throw new ERatesException(Borland.Delphi.Units.System.LoadResString(typeof(Units.RatesManagerUnit), "RatesManagerUnit:RatesNotInitialized"));
            }

            return ret;
        }

        [TMethod(4u)]
        public static TRatesXml GetRates(TRatesManagerClass Self)
        {
            return FRates;
        }

        [TMethod(4u)]
        public static TDateTime LastUpdate(TRatesManagerClass Self)
        {
            return FLastUpdate;
        }

        [TMethod(4u)]
        public static void UpdateFields(TRatesManagerClass Self, string aPackageId, int ARootId)
        {
            int Index;
            DelfInterfaceUnit.TFormInstanceObjectList LDelfInterfaceList = DelfInterfaceUnit.TDelfInterface.GetInstance().GetAllForms(aPackageId, ARootId, false);
            try
            {
                for (Index = 0; Index < LDelfInterfaceList.Count; ++Index)
                {
                    TUpdateRateFields.Execute(TUpdateRateFields.TUpdateRateFieldsClass.Instance, LDelfInterfaceList[Index].DelfAddress);
                }
            }
            finally
            {
                LDelfInterfaceList.Free();
            }
        }

        private static TDateTime FileGetDate(string AFileName)
        {
            TDateTime ret;
            if (!SysUtils.FileAge(AFileName, out ret))
            {
                ret = 0;
            }

            return ret;
        }

        public static TRatesManager CreateRatesManager(TMEPStorageUnit StorageUnit)
        {
            return null;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static string ClassName(TRatesManagerClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(TRatesManagerClass Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        public static TClass ClassParent(TRatesManagerClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(TRatesManagerClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(TRatesManagerClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TRatesManagerClass Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(TRatesManagerClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TRatesManager()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.RatesManagerUnit).TypeHandle);
        }

        public TRatesManager()
        {
        }
    }
}
