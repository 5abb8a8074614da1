/*
 * Metaclass for EZalviNorException. Its three virtual factories mirror the exception's
 * constructors: no arguments, a message, or a message plus an inner exception. Each returns the
 * new exception typed as object, for the caller to cast and throw.
 */
namespace PrilaRio {
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;

[Borland.Delphi.TUnitNameAttribute("PrilaRio")]
public partial class EZalviNorException : System.Exception {
	[global::System.Runtime.InteropServices.ComVisible(false)]
	[global::System.CLSCompliant(false)]
	public partial class EZalviNorExceptionClass : Borland.Delphi.__na21253d601aa31a4612b438b {
		public EZalviNorExceptionClass() {
			FInstanceTypeHandle = typeof ( EZalviNorException ).TypeHandle;
		}
		/// <summary>
		/// Instance is set first, and then the exception type's static constructor is forced to
		/// run.
		/// </summary>
		static EZalviNorExceptionClass() {
			Instance = new PrilaRio.EZalviNorException.EZalviNorExceptionClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( PrilaRio.EZalviNorException ).TypeHandle );
		}
		public virtual object __n44d8890f883820620ec58307/* Create */ () {
			object Result = new EZalviNorException();
			return Result;
		}
		public virtual object __n44d8890f883820620ec58307/* Create */ (string message) {
			object Result = new EZalviNorException(message);
			return Result;
		}
		/// <summary>
		/// innerException is handed to the exception constructor unchanged, alongside the message.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307/* Create */ (string message, System.Exception innerException) {
			object Result = new EZalviNorException(message, innerException);
			return Result;
		}
	}
} /* EZalviNorException */

} /* namespace PrilaRio */
