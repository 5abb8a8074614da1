/*
 * Exposes three helper classes whose static Print methods pass an application call on to the
 * matching key ratio report's Print. Each converts the TReportBehaviour enum into the boolean
 * printer flag that those reports take. Only TKeyRatioReportHelper may first open
 * TKeyRatioReportOptionForm, so the user can pick a report type when none was given. Each class
 * also has object-model members (Free, ClassType, ClassName and so on) that pass straight through
 * to TObjectHelper, with Self as the class reference for the static ones. Each static constructor
 * forces the unit's class constructor to run before the class is used.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Delphi;
using Borland.Delphi.Classes;
using DataProviderInterfaceUnit;
using KeyRatioReportOptionFormUnit;
using KeyRatioReportsUnit;
using KeyRatioUtilityClassesUnit;
using CyveviaSystemTypes;
using MvModelUnit;
using ReportGeneratorManagerUnit;

namespace KeyRatioReportsHelperUnit_NoMonitor_UseFromApp
{
    [TUnitName("KeyRatioReportsHelperUnit_NoMonitor_UseFromApp")]
    public partial class TKeyRatioReportHelper 
        {
        /// <summary>
        /// Prints through TKeyRatioReport.Print. aReportBehaviour becomes a bool: ToPrinter gives
        /// true, and ToScreen (the default) or any other value gives false. aNoOfPrintOuts defaults
        /// to 1 and is passed on unchanged.
        /// </summary>
        public static void Print(MetaClass Self, TReportGeneratorManager ReportGeneratorManager, IDataProvider DataProvider, TModelManager aModelManager, TKeyRatioVisualOptions aKeyRatioVisualOptions, TKeyRatioReportType aKeyRatioReportType, string aExportMethods, [DefaultParameterValue(TReportBehaviour.ToScreen)] TReportBehaviour aReportBehaviour, [DefaultParameterValue(1)] int aNoOfPrintOuts, [DefaultParameterValue(null)] object aKeyRatioReportDocument) 
            {
            // The || short-circuits, so for any type other than krtNone the form is never shown.
            // With krtNone, Execute can change aKeyRatioReportType through ref. The report then
            // prints with the chosen type only when Execute returns true; otherwise the method
            // returns without printing anything.
            if (aKeyRatioReportType != TKeyRatioReportType.krtNone || TKeyRatioReportOptionForm.Execute(aKeyRatioVisualOptions, ref aKeyRatioReportType, true))
                TKeyRatioReport.Print(ReportGeneratorManager, DataProvider, aModelManager, aKeyRatioVisualOptions, aKeyRatioReportType, aExportMethods, aReportBehaviour == TReportBehaviour.ToPrinter, aNoOfPrintOuts);
            }
        
        /// <summary>
        /// Releases the instance through TObjectHelper. The members below likewise delegate every
        /// call, and add no logic of their own.
        /// </summary>
        public void Free() 
            {
            TObjectHelper.Free(this);
            }
        
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType() 
            {
            return TObjectHelper.ClassType(this);
            }
        
        /// <summary>
        /// Static members take the MetaClass Self explicitly, because they have no instance, and
        /// return whatever TObjectHelper reports for that class reference.
        /// </summary>
        public static string ClassName(MetaClass Self) 
            {
            return TObjectHelper.ClassName(Self);
            }
        
        public static bool ClassNameIs(MetaClass Self, [In] string Name) 
            {
            return TObjectHelper.ClassNameIs(Self, Name);
            }
        
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self) 
            {
            return TObjectHelper.ClassParent(Self);
            }
        
        public static Type ClassInfo(MetaClass Self) 
            {
            return TObjectHelper.ClassInfo(Self);
            }
        
        public static bool InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass) 
            {
            return TObjectHelper.InheritsFrom(Self, AClass);
            }
        
        /// <summary>
        /// Looks up a method by name on Self and returns its MemberInfo; MethodName below performs
        /// the reverse lookup from MemberInfo to name.
        /// </summary>
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName) 
            {
            return TObjectHelper.MethodAddress(Self, AName);
            }
        
        public static string MethodName(MetaClass Self, MemberInfo ACode) 
            {
            return TObjectHelper.MethodName(Self, ACode);
            }
        
        public object FieldAddress([In] string AName) 
            {
            return TObjectHelper.FieldAddress(this, AName);
            }
        
        /// <summary>
        /// Message is passed by ref so that TObjectHelper can hand a changed message back to the
        /// caller.
        /// </summary>
        public void Dispatch(ref object Message) 
            {
            TObjectHelper.Dispatch(this, ref Message);
            }
        
        /// <summary>
        /// RunClassConstructor runs the unit type's static initializer at most once. Calls from all
        /// three helper classes therefore share one initialization instead of repeating it.
        /// </summary>
        static TKeyRatioReportHelper()
            {
            RuntimeHelpers.RunClassConstructor(typeof(Units.KeyRatioReportsHelperUnit_NoMonitor_UseFromApp).TypeHandle);
            }
        }
    
    [TUnitName("KeyRatioReportsHelperUnit_NoMonitor_UseFromApp")]
    public partial class TKeyRatioComparativeValuesReportHelper 
        {
        /// <summary>
        /// Unlike TKeyRatioReportHelper.Print, no option form is offered here. aKeyRatioReportType,
        /// even krtNone, goes straight to TKeyRatioComparativeValuesReport.Print.
        /// </summary>
        public static void Print(MetaClass Self, TReportGeneratorManager ReportGeneratorManager, IDataProvider DataProvider, TModelManager aModelManager, TKeyRatioVisualOptions aKeyRatioVisualOptions, TKeyRatioReportType aKeyRatioReportType, string aExportMethods, [DefaultParameterValue(TReportBehaviour.ToScreen)] TReportBehaviour aReportBehaviour, [DefaultParameterValue(1)] int aNoOfPrintOuts, [DefaultParameterValue(null)] object aKeyRatioReportDocument) 
            {
            // Example: aReportBehaviour ToPrinter with aNoOfPrintOuts 2 passes true and 2; the
            // defaults pass false and 1.
            TKeyRatioComparativeValuesReport.Print(ReportGeneratorManager, DataProvider, aModelManager, aKeyRatioVisualOptions, aKeyRatioReportType, aExportMethods, aReportBehaviour == TReportBehaviour.ToPrinter, aNoOfPrintOuts);
            }
        
        /// <summary>
        /// Same TObjectHelper pass-through members as in TKeyRatioReportHelper, acting on this
        /// class or instance.
        /// </summary>
        public void Free() 
            {
            TObjectHelper.Free(this);
            }
        
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType() 
            {
            return TObjectHelper.ClassType(this);
            }
        
        public static string ClassName(MetaClass Self) 
            {
            return TObjectHelper.ClassName(Self);
            }
        
        public static bool ClassNameIs(MetaClass Self, [In] string Name) 
            {
            return TObjectHelper.ClassNameIs(Self, Name);
            }
        
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self) 
            {
            return TObjectHelper.ClassParent(Self);
            }
        
        public static Type ClassInfo(MetaClass Self) 
            {
            return TObjectHelper.ClassInfo(Self);
            }
        
        public static bool InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass) 
            {
            return TObjectHelper.InheritsFrom(Self, AClass);
            }
        
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName) 
            {
            return TObjectHelper.MethodAddress(Self, AName);
            }
        
        public static string MethodName(MetaClass Self, MemberInfo ACode) 
            {
            return TObjectHelper.MethodName(Self, ACode);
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
        /// Triggers the same unit class constructor as the other two helpers, so whichever helper
        /// is used first initializes the unit.
        /// </summary>
        static TKeyRatioComparativeValuesReportHelper()
            {
            RuntimeHelpers.RunClassConstructor(typeof(Units.KeyRatioReportsHelperUnit_NoMonitor_UseFromApp).TypeHandle);
            }
        }
    
    [TUnitName("KeyRatioReportsHelperUnit_NoMonitor_UseFromApp")]
    public partial class TKeyRatioComparativeValuesListReportHelper 
        {
        /// <summary>
        /// The list variant takes no visual options and no report type. Only the data provider,
        /// model manager, export methods, behaviour and copy count reach
        /// TKeyRatioComparativeValuesListReport.Print.
        /// </summary>
        public static void Print(MetaClass Self, TReportGeneratorManager ReportGeneratorManager, IDataProvider DataProvider, TModelManager aModelManager, string aExportMethods, [DefaultParameterValue(TReportBehaviour.ToScreen)] TReportBehaviour aReportBehaviour, [DefaultParameterValue(1)] int aNoOfPrintOuts, [DefaultParameterValue(null)] object aKeyRatioReportDocument) 
            {
            // The same mapping applies here: for example, ToPrinter with aNoOfPrintOuts 3 passes
            // true and 3, and ToScreen passes false.
            TKeyRatioComparativeValuesListReport.Print(ReportGeneratorManager, DataProvider, aModelManager, aExportMethods, aReportBehaviour == TReportBehaviour.ToPrinter, aNoOfPrintOuts);
            }
        
        /// <summary>
        /// Pass-through object members matching those of the other two helpers, all of them served
        /// by TObjectHelper.
        /// </summary>
        public void Free() 
            {
            TObjectHelper.Free(this);
            }
        
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType() 
            {
            return TObjectHelper.ClassType(this);
            }
        
        public static string ClassName(MetaClass Self) 
            {
            return TObjectHelper.ClassName(Self);
            }
        
        public static bool ClassNameIs(MetaClass Self, [In] string Name) 
            {
            return TObjectHelper.ClassNameIs(Self, Name);
            }
        
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self) 
            {
            return TObjectHelper.ClassParent(Self);
            }
        
        public static Type ClassInfo(MetaClass Self) 
            {
            return TObjectHelper.ClassInfo(Self);
            }
        
        public static bool InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass) 
            {
            return TObjectHelper.InheritsFrom(Self, AClass);
            }
        
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName) 
            {
            return TObjectHelper.MethodAddress(Self, AName);
            }
        
        public static string MethodName(MetaClass Self, MemberInfo ACode) 
            {
            return TObjectHelper.MethodName(Self, ACode);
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
        /// Runs the shared unit class constructor, as the other two helper classes do.
        /// </summary>
        static TKeyRatioComparativeValuesListReportHelper()
            {
            RuntimeHelpers.RunClassConstructor(typeof(Units.KeyRatioReportsHelperUnit_NoMonitor_UseFromApp).TypeHandle);
            }
        }
    }
