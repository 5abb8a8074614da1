/*
 * Looks up localized strings, creating a file-based ResourceManager on first use.
 */
using System;
using System.Resources;
using System.Threading;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	/// <summary> Utility class for getting strings from a language file.
	/// 
	/// </summary>
	public class Translator
	{
		internal static ResourceManager rb;
		
		public static System.String getString(System.String s)
		{
			if (rb == null)
			{
				// First use also sets this thread's UI culture to its current culture, which
				// decides which resource set GetString reads.
				Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
				rb = ResourceManager.CreateFileBasedResourceManager("se.dordarex.ajreport.ajreport", "", null);
			}
			
			if (rb == null)
				return "";
			return rb.GetString(s);
		}
	}
}
