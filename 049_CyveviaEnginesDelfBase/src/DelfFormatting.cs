/*
 * Turns a year-month-day string split on hyphens into a nullable DateTime, or null when input is
 * null or not three parts.
 */
using System;

namespace Cyvevia.Engines.Delf.Base
{
	public class DelfFormatting
	{
		public static DateTime? DcDateStrFormatToDate(string value)
		{
			try
			{
				if (value != null)
				{
					var parts = value.Split(new[] { "-" }, StringSplitOptions.RemoveEmptyEntries);

					if (parts.Length == 3)
					{
						var day = int.Parse(parts[2]);
						var month = int.Parse(parts[1]);
						var year = int.Parse(parts[0]);
						return new DateTime(year, month, day);
					}

				}
				return null;
			}
			catch (Exception ex)
			{

				// Parse or range errors, such as month 13, come out wrapped here with the method
				// name.
				throw new Exception("DcDateStrFormatToDate method failed", ex);
			}
		}
	}
}
