/*
 * Loads rate data once per process and decides where it comes from. Init first checks whether a
 * download is due by comparing the stored "Next Rates Download" setting with today, and takes
 * FLastUpdate as the later of the modification dates of two Rates.dat files, one under the program
 * data path and one under the manager's temp path. When a download is due, the manager is asked
 * for rates newer than FLastUpdate and a non-null result is saved to the temp file. Otherwise, or
 * on failure, the temp copy is loaded if it is strictly newer, and the program data copy is the
 * last fallback. The nested class objects register their instance types and create instances on
 * request.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PrilaRio;
using CyveviaSystemTypes;

namespace RatesManagerUnit
{
    [Borland.Delphi.TUnitName("RatesManagerUnit")]
    public partial class TRatesManager
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class TRatesManagerClass : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Binds this class object to TRatesManager by storing its type handle in
            /// FInstanceTypeHandle.
            /// </summary>
            public TRatesManagerClass()
            {
                FInstanceTypeHandle = typeof(TRatesManager).TypeHandle;
            }

            /// <summary>
            /// Creates the single Instance first and then forces TRatesManager's own static
            /// constructor to run, so that type's static state is initialized whenever this class
            /// object exists.
            /// </summary>
            static TRatesManagerClass()
            {
                Instance = new TRatesManager.TRatesManagerClass();
                RuntimeHelpers.RunClassConstructor(typeof(TRatesManager).TypeHandle);
            }

            public virtual void Init()
            {
                // FReady is set only after rates were downloaded or loaded, so a successful Init
                // makes later calls do nothing, while a call in which every source failed leaves
                // FReady false and the next call tries again.
                if (!FReady)
                {
                    try
                    {
                        // The setting holds a date as a float day count; its default of 0.0 makes
                        // a download due on first run, and a stored value equal to today also
                        // counts as due.
                        bool action = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadFloat("ZalviNor", "Next Rates Download", 0.0, false) <= Borland.Vcl.Units.SysUtils.Date();
                        var inKitPath = TMEPGlobal.GetProgramDataPathFromLocale() + "Rates.dat";
                        Borland.Delphi.TDateTime previousModified = FileGetDate(inKitPath);
                        string inCustomPath = Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(PrilaRio.TZalviNorManager.Current.ManagerClass.GetInstance().GetTempPath(true)) + "Rates.dat";
                        Borland.Delphi.TDateTime modified2 = FileGetDate(inCustomPath);
                        // The later file date becomes the point from which new rates are
                        // requested, so a recently refreshed temp copy avoids downloading data
                        // already on disk.
                        FLastUpdate = (Borland.Delphi.TDateTime) Borland.Vcl.Units.Math.Max((double) previousModified, (double) modified2);
                        // The finally block below pushes the next download date to tomorrow
                        // whether GetRates returns data, returns null or throws, so at most one
                        // download attempt is made per day.
                        if (action)
                        {
                            try
                            {
                                // A null result is not an error here: control falls through to
                                // loading the local files.
                                FRates = PrilaRio.TZalviNorManager.Current.ManagerClass.GetInstance().GetRates(FLastUpdate);
                                if (FRates != null)
                                {
                                    // Saving to the temp path gives that file a newer date than
                                    // the program data copy, which is what makes later runs prefer
                                    // it.
                                    FRates.SaveToFile(inCustomPath);
                                    FLastUpdate = Borland.Vcl.Units.SysUtils.Now();
                                    FReady = true;
                                    Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                                    return;
                                }
                            }
                            catch (Exception __ex)
                            {
                                // Objects thrown that are not Exception instances arrive wrapped
                                // in RuntimeWrappedException, so the thrown object itself is
                                // unwrapped.
                                object E = __ex is RuntimeWrappedException ? ((RuntimeWrappedException) __ex).WrappedException : __ex;
                                // The unwrapped object is stored in __n27183e02080b4dd4d85181a9
                                // and cleared at once, so the failure is dropped and Init
                                // continues with the local files.
                                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
                                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                            }
                            finally { CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteFloat("ZalviNor", "Next Rates Download", Borland.Vcl.Units.SysUtils.Date() + 1, false); }
                        }
                        // A fresh, ownerless TRatesXml replaces any earlier FRates before either
                        // file is loaded into it.
                        FRates = new RatesXml.TRatesXml(null);
                        // Only a strictly newer temp copy wins; with equal dates the program data
                        // file is used.
                        if (modified2 > previousModified)
                        {
                            try
                            {
                                FRates.LoadFromFile(inCustomPath);
                                FReady = true;
                                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                                return;
                            }
                            catch (Exception __ex)
                            {
                                object E = __ex is RuntimeWrappedException ? ((RuntimeWrappedException) __ex).WrappedException : __ex;
                                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
                                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                            }
                        }
                        // Last fallback; if this load throws, the outer catch leaves FReady false.
                        FRates.LoadFromFile(inKitPath);
                        FReady = true;
                    }
                    catch (Exception __ex)
                    {
                        // Any failure outside the download attempt, including reading the settings
                        // or the file dates, is swallowed the same way, leaving FReady unchanged.
                        object E = __ex is RuntimeWrappedException ? ((RuntimeWrappedException) __ex).WrappedException : __ex;
                        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
                        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                    }
                }
            }

            /// <summary>
            /// Creates a new TRatesManager and returns it untyped.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = new TRatesManager();
                return Result;
            }
        }

        internal partial class TUpdateRateFields
        {
            [CLSCompliant(false), ComVisible(false)]
            public partial class TUpdateRateFieldsClass : Borland.Delphi.__na21253d601aa31a4612b438b
            {
                public TUpdateRateFieldsClass()
                {
                    // Binds this class object to the nested TUpdateRateFields type.
                    FInstanceTypeHandle = typeof(TRatesManager.TUpdateRateFields).TypeHandle;
                }

                static TUpdateRateFieldsClass()
                {
                    Instance = new TRatesManager.TUpdateRateFields.TUpdateRateFieldsClass();
                    // Creates the single class object, then runs TUpdateRateFields' static
                    // constructor so its static state is ready.
                    RuntimeHelpers.RunClassConstructor(typeof(TRatesManager.TUpdateRateFields).TypeHandle);
                }

                /// <summary>
                /// Creates a TUpdateRateFields for the given form address and returns it untyped.
                /// </summary>
                internal virtual object __n44d8890f883820620ec58307(DelfAddressUnit.IDelfAddress AFormAddress)
                {
                    object Result = new TRatesManager.TUpdateRateFields(AFormAddress);
                    return Result;
                }
            }
        }
    }
}
