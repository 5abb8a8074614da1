/*
 * Stores settings as an INI-style file of sections and name=value lines, with one file per user
 * and one shared by all users. Every read and write loads the whole file again, so nothing is
 * cached between calls, and every write rewrites the whole file. The typed methods convert values
 * as invariant-culture text, and both Read and Write lock on the shared instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace CYVEVIASettingsUnit
{
	/// <summary>
	/// The program's settings: values by section and name, kept in an INI file in the user's
	/// application data folder, or with AllUsers in the machine's common one.
	/// </summary>
	[TUnitName("CYVEVIASettingsUnit")]
	public class TMEPSettings
	{
		static TMEPSettings FInstance;

		public static TMEPSettings GetInstance()
		{
			if (FInstance == null)
				FInstance = new TMEPSettings();
			return FInstance;
		}

		static string FileName(bool AllUsers)
		{
			// With AllUsers the common application data folder is used, else the user's, giving
			// Dir\Cyvevia\Settings.ini.
			string Dir = Environment.GetFolderPath(AllUsers ? Environment.SpecialFolder.CommonApplicationData : Environment.SpecialFolder.ApplicationData);
			return Path.Combine(Path.Combine(Dir, "Cyvevia"), "Settings.ini");
		}

		static Dictionary<string, Dictionary<string, string>> Load(string File_)
		{
			Dictionary<string, Dictionary<string, string>> Result = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
			// A missing file gives an empty map, so reads fall back to their defaults.
			if (!File.Exists(File_))
				return Result;
			Dictionary<string, string> Section = null;
			foreach (string Line in File.ReadAllLines(File_))
			{
				// Some lines are dropped: those before the first header, those without '=', and
				// those starting with '='. The value starts after the first '=', so "a=b=c" gives
				// key a and value "b=c", and a later duplicate key wins.
				string L = Line.Trim();
				if (L.StartsWith("[") && L.EndsWith("]"))
				{
					string Name = L.Substring(1, L.Length - 2);
					// A repeated section header reopens the same dictionary, so its keys merge;
					// section names compare ignoring case.
					if (!Result.TryGetValue(Name, out Section))
						Result[Name] = Section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				}
				else if (Section != null && L.IndexOf('=') > 0)
					Section[L.Substring(0, L.IndexOf('=')).Trim()] = L.Substring(L.IndexOf('=') + 1).Trim();
			}
			return Result;
		}

		string Read([In] string Section, [In] string Ident, bool AllUsers)
		{
			lock (this)
			{
				Dictionary<string, string> S;
				string V;
				// Null when the section or the key is missing, which the typed readers turn into
				// their Default.
				if (Load(FileName(AllUsers)).TryGetValue(Section, out S) && S.TryGetValue(Ident, out V))
					return V;
				return null;
			}
		}

		void Write([In] string Section, [In] string Ident, string Value, bool AllUsers)
		{
			lock (this)
			{
				string File_ = FileName(AllUsers);
				Dictionary<string, Dictionary<string, string>> All = Load(File_);
				Dictionary<string, string> S;
				if (!All.TryGetValue(Section, out S))
					All[Section] = S = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				// Comments, blank lines and lines outside sections were dropped by Load, so they
				// do not survive this rewrite.
				S[Ident] = Value;
				List<string> Lines = new List<string>();
				foreach (KeyValuePair<string, Dictionary<string, string>> P in All)
				{
					Lines.Add("[" + P.Key + "]");
					foreach (KeyValuePair<string, string> V in P.Value)
						Lines.Add(V.Key + "=" + V.Value);
				}
				// The folder may not exist on the first write, so it is created before
				// WriteAllLines.
				Directory.CreateDirectory(Path.GetDirectoryName(File_));
				File.WriteAllLines(File_, Lines.ToArray());
			}
		}

		public string ReadString([In] string Section, [In] string Ident, string Default, bool AllUsers)
		{
			return Read(Section, Ident, AllUsers) ?? Default;
		}

		public void WriteString([In] string Section, [In] string Ident, string Value, bool AllUsers)
		{
			Write(Section, Ident, Value, AllUsers);
		}

		public double ReadFloat([In] string Section, [In] string Ident, double Default, bool AllUsers)
		{
			double V;
			string S = Read(Section, Ident, AllUsers);
			// Parsing uses the invariant culture, so "1.5" parses but "1,5" does not and yields
			// Default.
			return S != null && double.TryParse(S, NumberStyles.Float, CultureInfo.InvariantCulture, out V) ? V : Default;
		}

		public void WriteFloat([In] string Section, [In] string Ident, double Value, bool AllUsers)
		{
			// The "R" format keeps enough digits for ReadFloat to get back the same double.
			Write(Section, Ident, Value.ToString("R", CultureInfo.InvariantCulture), AllUsers);
		}

		public int ReadInteger([In] string Section, [In] string Ident, int Default, bool AllUsers)
		{
			int V;
			string S = Read(Section, Ident, AllUsers);
			return S != null && int.TryParse(S, NumberStyles.Integer, CultureInfo.InvariantCulture, out V) ? V : Default;
		}

		public void WriteInteger([In] string Section, [In] string Ident, int Value, bool AllUsers)
		{
			Write(Section, Ident, Value.ToString(CultureInfo.InvariantCulture), AllUsers);
		}

		public bool ReadBool([In] string Section, [In] string Ident, bool Default, bool AllUsers)
		{
			string S = Read(Section, Ident, AllUsers);
			// Only "1" reads as true, so "true" or "0" gives false; only a missing key gives
			// Default.
			return S == null ? Default : S == "1";
		}

		public void WriteBool([In] string Section, [In] string Ident, bool Value, bool AllUsers)
		{
			Write(Section, Ident, Value ? "1" : "0", AllUsers);
		}

		/// <summary>Marks the section with the version of the program that wrote it (key VersionNr).</summary>
		public void WriteVersionNr([In] string Section, bool AllUsers)
		{
			// When there is no entry assembly, this class's own assembly gives the version.
			System.Reflection.Assembly Program = System.Reflection.Assembly.GetEntryAssembly() ?? typeof(TMEPSettings).Assembly;
			Write(Section, "VersionNr", Program.GetName().Version.ToString(), AllUsers);
		}
	}
}
