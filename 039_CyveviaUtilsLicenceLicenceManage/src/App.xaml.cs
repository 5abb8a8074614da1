/*
 * Writes diagnostic traces into the in-memory stream WizardMainWindow.TraceListnerSource and saves
 * them to a temp log file when the run ends. At startup, a first argument beginning with
 * "-getLicenseInformation" runs ProductLicensDataGenerator without a window. Any other arguments
 * open WizardMainWindow as a modal dialog. The activationMode field picks which of two log files
 * endLogging writes. endLogging is called from OnStartup's finally block and again from OnExit.
 */
using Cyvevia.Utils.Licence.LicenceManager;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Net;

namespace Cyvevia.Utils.Licence.LicenceManagerLauncher
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		/// <summary>
		/// Starts true and is cleared only on the license-information path; endLogging reads it to
		/// choose the log file, so it must be set before the first endLogging call.
		/// </summary>
		private bool activationMode = true;

		/// <summary>
		/// Carries the culture seen by the probe thread in setupLogging back to the calling thread.
		/// </summary>
		private class State
		{
			public CultureInfo Result { get; set; }
		}

		/// <summary>
		/// The listener added here sends every later Trace call in the process into
		/// WizardMainWindow.TraceListnerSource, which endLogging copies to disk; AutoFlush pushes
		/// each write into that stream at once.
		/// </summary>
		private void setupLogging()
		{
			Trace.WriteLine("[setupLogging]");
			Trace.AutoFlush = true;
			var fileListener = new TextWriterTraceListener(WizardMainWindow.TraceListnerSource)
			{
				TraceOutputOptions = TraceOptions.ProcessId | TraceOptions.DateTime
			};
			Trace.Listeners.Add(fileListener);
			Trace.WriteLine(String.Empty.PadLeft(80, '-'));
			Trace.WriteLine(DateTime.Now.ToString());
			Trace.TraceInformation("License Manager Version: {0}", FileVersionInfo.GetVersionInfo(AppDomain.CurrentDomain.FriendlyName).FileVersion);
			// ClearCachedData drops cached regional settings, and a newly started thread's
			// CurrentCulture is the process default rather than anything set on this thread, so
			// the joined probe thread reports the system default culture.
			Thread.CurrentThread.CurrentCulture.ClearCachedData();
			Thread t = new Thread(delegate (object state) { ((State)state).Result = Thread.CurrentThread.CurrentCulture; });
			State stateObject = new State();
			t.Start(stateObject);
			t.Join();
			CultureInfo defaultCulture = stateObject.Result;
			Trace.TraceInformation("Default Language Info:");
			Trace.TraceInformation("* Name: {0}", defaultCulture.Name);
			Trace.TraceInformation("* Display Name: {0}", defaultCulture.DisplayName);
			Trace.TraceInformation("* English Name: {0}", defaultCulture.EnglishName);
			Trace.TraceInformation("* 2-letter ISO Name: {0}", defaultCulture.TwoLetterISOLanguageName);
			Trace.TraceInformation("* 3-letter ISO Name: {0}", defaultCulture.ThreeLetterISOLanguageName);
			Trace.TraceInformation("* 3-letter Win32 API Name: {0}", defaultCulture.ThreeLetterWindowsLanguageName);
		}

		/// <summary>
		/// Rewrites the mode's log file with this run's whole trace stream, then appends at most
		/// the first 700 lines of the file's earlier content, so the newest run is on top and
		/// history is capped; e.g. a 1000-line old file keeps its first 700 lines. Any exception is
		/// only traced.
		/// </summary>
		private void endLogging()
		{
			Trace.WriteLine("[endLogging]");
			try
			{
				string[] lines = new string[] { };
				string filename = null;
				if (activationMode)
				{
					filename = Path.Combine(Path.GetTempPath(), "ZenteViaLicenseManager_ActivationMode.log");
				}
				else
				{
					filename = Path.Combine(Path.GetTempPath(), "ZenteViaLicenseManager_ValidationMode.log");
				}

				if (File.Exists(filename))
				{
					lines = File.ReadAllLines(filename);
				}

				// FileMode.Create truncates the file, which is why its old lines were read first.
				FileStream fileStream = new FileStream(filename, FileMode.Create);

				WizardMainWindow.TraceListnerSource.Flush();
				// Rewinding copies the whole session from its start, not only what follows the
				// last write.
				WizardMainWindow.TraceListnerSource.Position = 0;
				WizardMainWindow.TraceListnerSource.CopyTo(fileStream);
				fileStream.Flush();
				fileStream.Close();

				int linesToSave = Math.Min(lines.Length, 700);
				string[] savedLines = new string[linesToSave];
				Array.Copy(lines, savedLines, linesToSave);
				File.AppendAllLines(filename, savedLines);
			}
			catch (Exception ex)
			{
				Trace.WriteLine("***Exception thrown while trying to end loggin.");
				Trace.WriteLine(ex.ToString());
			}
		}

		protected override void OnStartup(StartupEventArgs e)
		{
			// Enforce TLS1.2
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

			setupLogging();
			Trace.WriteLine("***OnStartup - after setupLogging");
			try
			{
				// A null or empty argument array takes the wizard path.
				if ((e.Args.Length > 0) && (e.Args[0].StartsWith("-getLicenseInformation")))
				{
					Trace.WriteLine("***OnStartup - if ...");
					activationMode = false;
					try
					{
						Trace.WriteLine("OnStartup - pldg args: " + e.Args?.ToString());
						ProductLicensDataGenerator pldg = new ProductLicensDataGenerator(e.Args);
						pldg.GenerateLicenseData();
					}
					catch (Exception ex)
					{
						Trace.WriteLine("OnStartup - Exception about ProductLicensDataGenerator");
						Trace.WriteLine(ex.ToString());
						Application.Current.Shutdown(-1);
					}
					Application.Current.Shutdown(0);
				}
				else
				{
					Trace.WriteLine("***OnStartup - else ...");
					WizardMainWindow wiz = null;
					try
					{
						Trace.WriteLine("***OnStartup - WizardMainWindow args: " + e.Args?.ToString());
						wiz = new WizardMainWindow(e.Args);
						wiz.ShowDialog();
					}
					catch (Exception ex)
					{
						Trace.WriteLine("***OnStartup - Exception an error has occured");
						Trace.WriteLine(ex.Message);
						Trace.WriteLine(ex.ToString());
						MessageBox.Show($"Ett fel har inträffat. Aktiveringsguiden avslutas med följande meddelande: {ex.Message}", "Licenshanterare - Aktiveringsguide");
						Application.Current.Shutdown(1);
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("***OnStartup - Exception dumped here from LicenseManagerLauncher.exe");
				Trace.WriteLine(ex.ToString());
				throw;
			}
			finally
			{
				Trace.WriteLine("Environment.ExitCode: " + Environment.ExitCode.ToString());
				Trace.WriteLine("***OnStartup - before endLogging");
				endLogging();
			}
		}

		protected override void OnExit(ExitEventArgs e)
		{
			Trace.WriteLine("e.ApplicationExitCode: " + e.ApplicationExitCode.ToString());
			Trace.WriteLine("***OnExit - before endLogging");
			endLogging();
			base.OnExit(e);
		}
	}
}
