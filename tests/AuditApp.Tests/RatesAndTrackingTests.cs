/*
 * Tests the rates manager and the tracking manager against files in a temporary folder made once
 * for the class. Each manager is given a test subclass through a Meta class, which sets
 * FInstanceTypeHandle and returns a new instance from __n44d8890f883820620ec58307. Init is called
 * with that Meta before the manager is used. The rates tests save a Rates.dat with TRatesXml and
 * read values back through TRatesManager; the tracking test adds two events and reads the XML file
 * they produce. The static Offline flag and TRatesManager.FReady are shared state that the
 * download failure test sets and resets.
 */
using System;
using System.IO;
using System.Xml;
using Borland.Delphi;
using CYVEVIASettingsUnit;
using PrilaRio;
using RatesManagerUnit;
using RatesXml;
using TrackingManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class RatesAndTrackingTests
    {
        /// <summary>
        /// A new GUID in the folder name keeps each run's files apart from those of other runs.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "auditapp-tests-" + Guid.NewGuid().ToString("N"));

        static RatesAndTrackingTests()
        {
            // The settings file goes to the user's configuration folder; keep it in the test's own.
            Directory.CreateDirectory(Dir);
            // Set in the static constructor so it is in place before any test reads or writes
            // settings.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
        }

        class TTestRegisterManager : TZalviNorManager
        {
            /// <summary>
            /// Points the manager's temp path at Dir, where the tests save Rates.dat for it to
            /// find.
            /// </summary>
            public override string GetTempPath(bool ACreate) { return Dir; }
            public static bool Offline;
            /// <summary>
            /// With Offline set, the download throws a WebException the way a failed network call
            /// would; otherwise it returns null and brings no new rates.
            /// </summary>
            public override TRatesXml GetRates(TDateTime ALastUpdate) { if (Offline) throw new System.Net.WebException("No network"); return null; }

            public class Meta : TZalviNorManagerClass
            {
                public Meta() { FInstanceTypeHandle = typeof(TTestRegisterManager).TypeHandle; }
                /// <summary>
                /// Returns a test manager, so after Init with this Meta the manager code works with
                /// the subclass.
                /// </summary>
                public override object __n44d8890f883820620ec58307() { return new TTestRegisterManager(); }
            }
        }

        class TTestTrackingManager : TTrackingManager
        {
            public static string File_ = Path.Combine(Path.Combine(Dir, "tracking"), "events.xml");
            public override string GetSystemName() { return "Audit"; }
            public override string GetTempFile() { return File_; }
            public override bool SkipTracking() { return true; }

            public class Meta : TTrackingManagerClass
            {
                public Meta() { FInstanceTypeHandle = typeof(TTestTrackingManager).TypeHandle; }
                public override object __n44d8890f883820620ec58307() { return new TTestTrackingManager(); }
            }
        }

        /// <summary>
        /// The rate is created with G as its owner and then filled in; nothing besides that
        /// constructor ties it to G here.
        /// </summary>
        static void AddRate(TRateGroupXml G, int Year, int Period, string Kind, string Value)
        {
            TRateXml R = new TRateXml(G);
            R.Year = Year;
            R.Period = Period;
            R.Kind = Kind;
            R.Content = Value;
        }

        [Fact]
        public void RatesManagerGetValueReadsRatesDat()
        {
            // Sets the next download ten days from today before the rates are loaded.
            TMEPSettings.GetInstance().WriteFloat("ZalviNor", "Next Rates Download", (double)(DateTime.Today.AddDays(10).ToOADate()), false);
            TRatesXml Rates = new TRatesXml(null);
            TRateGroupXml Tax = new TRateGroupXml(Rates) { Name = "Tax" };
            // Tax years are added out of order, so the lookups below cannot rely on file order.
            AddRate(Tax, 2022, 0, "", "0.206");
            AddRate(Tax, 2019, 0, "", "0.22");
            AddRate(Tax, 2020, 0, "", "0.21");
            // Periodic, so its rates are also looked up by a period given as text.
            TRateGroupXml Interest = new TRateGroupXml(Rates) { Name = "Interest", Periodic = true };
            AddRate(Interest, 2021, 2, "", "0.75");
            AddRate(Interest, 2021, 1, "", "0.5");
            TRateGroupXml Limit = new TRateGroupXml(Rates) { Name = "Limit" };
            AddRate(Limit, 2020, 0, "A", "100");
            AddRate(Limit, 2020, 0, "B", "200");
            Rates.SaveToFile(Path.Combine(Dir, "Rates.dat"));

            TZalviNorManager.Init(new TTestRegisterManager.Meta());
            TRatesManager.TRatesManagerClass Self = TRatesManager.TRatesManagerClass.Instance;
            Self.Init();
            Assert.True(TRatesManager.Ready(Self));

            // Group names match regardless of case. A year with no rate of its own takes the
            // nearest earlier one (2021 gets 2020's 0.21), a year after the last takes the last
            // (2023 gets 0.206), and a year before the first takes the first (2018 gets 0.22).
            Assert.Equal(0.21, TRatesManager.GetValue(Self, "tax", 2021, 1.0));
            Assert.Equal(0.206, TRatesManager.GetValue(Self, "Tax", 2023, 1.0));
            Assert.Equal(0.22, TRatesManager.GetValue(Self, "Tax", 2018, 1.0));
            // Period "1" gives period 1's 0.5, while an empty period gives 0.75, the rate of the
            // higher period.
            Assert.Equal(0.5, TRatesManager.GetValue(Self, "Interest", 2021, "1", 1.0));
            Assert.Equal(0.75, TRatesManager.GetValue(Self, "Interest", 2021, "", 1.0));
            // Kind also matches regardless of case, so "b" finds B's 200; 2021 has no Limit rate,
            // so 2020's is used.
            Assert.Equal(200.0, TRatesManager.GetValue(Self, "Limit", 2021, "b", 1.0));
            // An unknown group returns the default passed in, while the overload taking true
            // throws ERatesException instead.
            Assert.Equal(1.5, TRatesManager.GetValue(Self, "Nothing", 2021, 1.5));
            Assert.Throws<ERatesException>(() => TRatesManager.GetValue(Self, "Nothing", 2021, true));
        }

        [Fact]
        public void RatesManagerLoadsTheSavedRatesWhenTheDownloadFails()
        {
            // A next download time of 0 makes a download due, so Init calls GetRates, which throws
            // while Offline is set.
            TMEPSettings.GetInstance().WriteFloat("ZalviNor", "Next Rates Download", 0.0, false);
            TRatesXml Rates = new TRatesXml(null);
            AddRate(new TRateGroupXml(Rates) { Name = "Tax" }, 2020, 0, "", "0.21");
            Rates.SaveToFile(Path.Combine(Dir, "Rates.dat"));

            TZalviNorManager.Init(new TTestRegisterManager.Meta());
            TTestRegisterManager.Offline = true;
            // Cleared so Init loads again instead of keeping the state left by another test.
            TRatesManager.FReady = false;
            TRatesManager.TRatesManagerClass Self = TRatesManager.TRatesManagerClass.Instance;
            Self.Init();
            // Reset right after Init so GetRates returns null again for later tests.
            TTestRegisterManager.Offline = false;
            Assert.True(TRatesManager.Ready(Self));
            Assert.Equal(0.21, TRatesManager.GetValue(Self, "Tax", 2020, 1.0));
            // Cleared again so a later test starts with a manager that is not ready.
            TRatesManager.FReady = false;
        }

        [Fact]
        public void TrackingManagerAddWritesEventsToItsFile()
        {
            // Installs the test Meta and turns tracking on; it is turned off again at the end.
            TTrackingManager.Init(new TTestTrackingManager.Meta());
            TTrackingManager.SetTrackingEnabled(null, true);
            TTrackingManager.TTrackingManagerClass Self = new TTestTrackingManager.Meta();
            Self.Add("Audit", "Open", "first");
            Self.Add("Report", "Print", "second");

            XmlDocument X = new XmlDocument();
            // The file has a root element whose System attribute comes from GetSystemName, and one
            // TrackingEvent per Add in call order, carrying Module, Action and Details from the
            // three arguments.
            X.Load(TTestTrackingManager.File_);
            Assert.Equal("Audit", X.DocumentElement.GetAttribute("System"));
            XmlNodeList Events = X.DocumentElement.SelectNodes("TrackingEvent");
            Assert.Equal(2, Events.Count);
            Assert.Equal("Open", ((XmlElement)Events[0]).GetAttribute("Action"));
            Assert.Equal("Report", ((XmlElement)Events[1]).GetAttribute("Module"));
            Assert.Equal("second", ((XmlElement)Events[1]).GetAttribute("Details"));

            TTrackingManager.SetTrackingEnabled(null, false);
        }
    }
}
