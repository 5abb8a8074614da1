/*
 * Integer codes for compiler field types, held in a small value object that accepts only codes
 * from 0 to LAST_TYPES_NO. The static factories build instances for the named codes, and
 * set_Renamed applies the same range check as the constructor.
 */
namespace Cyvevia.Engines.ReportCompiler
{
	using System;
	public class CompilerFieldType
	{
		public const int UNDEFINED = 0;
		public const int ADDRESS_REF = 1;
		public const int NUMBER = 2;
		public const int STRING = 3;
		public const int BOOLEAN = 4;
		public const int DATE = 5;
		public const int TIME = 6;
		public const int BASEFIELD = 7;
		// The same codes under the names the expression functions use; no address reports an image.
		public const int TYPE_UNDEFINED = UNDEFINED;
		public const int TYPE_NUMBER = NUMBER;
		public const int TYPE_STRING = STRING;
		public const int TYPE_BOOLEAN = BOOLEAN;
		public const int TYPE_DATE = DATE;
		public const int TYPE_TIME = TIME;
		/// <summary>
		/// At 8 this code lies above LAST_TYPES_NO, so passing it to the constructor or set_Renamed
		/// throws.
		/// </summary>
		public const int TYPE_IMAGE = BASEFIELD + 1;
	
		/// <summary>
		/// Inclusive upper bound of the accepted codes, equal to BASEFIELD.
		/// </summary>
		internal static readonly int LAST_TYPES_NO = 7;
	
		private int fieldType;
	
		/// <summary>
		/// Each factory returns null instead of throwing if construction fails.
		/// </summary>
		public static CompilerFieldType typeUndefined()
		{
			try
			{
				return new CompilerFieldType(UNDEFINED);
			}
			catch (System.Exception)
			{
				return null;
			}
		}
	
		public static CompilerFieldType typeNumber()
		{
			try
			{
				return new CompilerFieldType(NUMBER);
			}
			catch (System.Exception)
			{
				return null;
			}
		}
	
		public static CompilerFieldType typeString()
		{
			try
			{
				return new CompilerFieldType(STRING);
			}
			catch (System.Exception)
			{
				return null;
			}
		}
	
		public static CompilerFieldType typeBoolean()
		{
			try
			{
				return new CompilerFieldType(BOOLEAN);
			}
			catch (System.Exception)
			{
				return null;
			}
		}
	
		public static CompilerFieldType typeDate()
		{
			try
			{
				return new CompilerFieldType(DATE);
			}
			catch (System.Exception)
			{
				return null;
			}
		}

        public static CompilerFieldType typeTime()
        {
            try
            {
                return new CompilerFieldType(TIME);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
	
		public static CompilerFieldType typeBasefield()
		{
			try
			{
				return new CompilerFieldType(BASEFIELD);
			}
			catch (System.Exception)
			{
				return null;
			}
		}
	
		public CompilerFieldType(int ft)
		{
			valueOk(ft);
			fieldType = ft;
		}
	
		/// <summary>
		/// Example: 7 passes, while -1 or 8 throws with the code in the message.
		/// </summary>
		private void  valueOk(int ft)
		{
			if (ft < 0 || LAST_TYPES_NO < ft)
				throw(new System.Exception("Illegal compiler field type asignment: " + System.Convert.ToString(ft)));
		}
	
		public virtual void  set_Renamed(int ft)
		{
			valueOk(ft);
			fieldType = ft;
		}
	
		public virtual int get_Renamed()
		{
			return fieldType;
		}
	}
}
