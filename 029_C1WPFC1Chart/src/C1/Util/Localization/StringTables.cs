using System;
using System.Collections;

namespace C1.Util.Localization
{
	internal class StringTables
	{
		/// <summary>
		/// init in tables
		/// </summary>
		/// <param name="htDesc" >A hashtable instance used to save description string</param>
		/// <param name="htCat"  >A hashtable instance used to save category string</param>
		/// <param name="htGetStr"  >A hashtable instance used to save string needed to get from resources</param>
		/// <param name="htForms"  >A hashtable instance used to save forms string needed to get from resources</param>
		/// <param name="locale">The current locale</param>
		internal static void InitTables(Hashtable htDesc, Hashtable htCat, Hashtable htGetStr, Hashtable htForms, string locale)
		{
			// Only locales starting with "ja" get entries, and only htGetStr is filled. Keys are
			// the English text. Hashtable.Add throws on a duplicate key, so a second call with the
			// same table throws.
			if(locale.StartsWith("ja"))
			{
				htGetStr.Add("Represents VelteNor WPF C1Chart control.","VelteNor WPF C1Chart コントロールを表示します。");
				htGetStr.Add("About VelteNor WPF C1Chart...", "VelteNor WPF C1Chart のバージョン情報...");
				htGetStr.Add("About VelteNor WPF C1Chart 3D...", "VelteNor WPF C1Chart 3D のバージョン情報...");
				htGetStr.Add("Data value does not exist.", "データ値が存在しません。");
			}
		}
	}
}
