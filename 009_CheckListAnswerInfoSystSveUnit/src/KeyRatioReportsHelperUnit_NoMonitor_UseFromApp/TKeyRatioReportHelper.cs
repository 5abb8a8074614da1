/*
 * Decides whether a key-ratio report is produced and how, then hands the work to
 * TKeyRatioReport.Print. A landscape request first goes through the option form, which can cancel
 * the request or change the report type. The behaviour value then decides whether printing happens
 * and whether a monitor is used. The other members forward to TObjectHelper, and the static
 * constructor forces unit initialisation first.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using DataProviderInterfaceUnit;
using MvModelUnit;
using KeyRatioUtilityClassesUnit;
using CyveviaSystemTypes;
using KeyRatioReportOptionFormUnit;
using KeyRatioReportsUnit;
using ClassReference = Borland.Delphi.__na21253d601aa31a4612b438b;

namespace KeyRatioReportsHelperUnit_NoMonitor_UseFromApp
{
    [TUnitNameAttribute("KeyRatioReportsHelperUnit_NoMonitor_UseFromApp")]
    public partial class TKeyRatioReportHelper
    {

        /// <summary>
        /// With the defaults, a report type other than ReportPrintOnLandscape goes straight to
        /// TKeyRatioReport.Print with the monitor flag false and one print-out. aKeyRatioReportType
        /// is passed by ref to the form, so the call that follows uses whatever type the user
        /// picked there.
        /// </summary>
        [TMethodAttribute(4)]
        public static void Print(TMetaClass Self, IDataProvider DataProvider, TModelManager aModelManager, TKeyRatioVisualOptions aKeyRatioVisualOptions, TKeyRatioReportType aKeyRatioReportType, string aExportMethods, TReportBehaviour aReportBehaviour = TReportBehaviour.rbPrintWithoutMonitor, int aNoOfPrintOuts = 1, object aKeyRatioReportDocument = default)
        {
            // Short-circuit order matters: the option form is shown only for
            // ReportPrintOnLandscape, and a false result from Execute stops everything. With
            // rbOnlyPrint no print call is made at all. The monitor flag is true only for
            // rbMonitorAndPrint.
            if ((aKeyRatioReportType != TKeyRatioReportType.ReportPrintOnLandscape) || TKeyRatioReportOptionForm.Execute(aKeyRatioVisualOptions, ref aKeyRatioReportType, true))
                if (aReportBehaviour != TReportBehaviour.rbOnlyPrint)
                    TKeyRatioReport.Print(DataProvider, aModelManager, aKeyRatioVisualOptions, aKeyRatioReportType, aExportMethods, (aReportBehaviour == TReportBehaviour.rbMonitorAndPrint), aNoOfPrintOuts);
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

        static TKeyRatioReportHelper()
        {
            RuntimeHelpers.RunClassConstructor(typeof(KeyRatioReportsHelperUnit_NoMonitor_UseFromApp.Units.KeyRatioReportsHelperUnit_NoMonitor_UseFromApp).TypeHandle);
        }
    }
}
