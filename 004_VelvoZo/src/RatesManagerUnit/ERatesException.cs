/*
 * Nested class ag builds ERatesException objects for callers that work through its base type. Each
 * __n44d8890f883820620ec58307 overload returns a new exception, chosen by the arguments given.
 */
namespace RatesManagerUnit
{
	using Exception = System.Exception;

	[Borland.Delphi.TUnitNameAttribute("RatesManagerUnit")]
	public partial class ERatesException : Exception
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class ag : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public ag()
			{
				// Records which type this factory produces, so code holding only the base type can
				// tell what it creates.
				FInstanceTypeHandle = typeof(ERatesException).TypeHandle;
			}

			static ag()
			{
				// Stores an instance of this factory in ci when the class is first used.
				ci = new RatesManagerUnit.ERatesException.ag();
				// Runs ERatesException's static initialisation before any exception is built.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ERatesException).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307()
			{
				object result = default(object);
				result = new RatesManagerUnit.ERatesException();
				return result;
			}

			/// <summary>
			/// Overloads map one to one onto the exception's constructors: none, message, or
			/// message plus inner exception.
			/// </summary>
			public override object __n44d8890f883820620ec58307(string message)
			{
				object result = default(object);
				result = new RatesManagerUnit.ERatesException(message);
				return result;
			}

			public override object __n44d8890f883820620ec58307(string message, Exception innerException)
			{
				object result = default(object);
				result = new RatesManagerUnit.ERatesException(message, innerException);
				return result;
			}
		}
	}
}
