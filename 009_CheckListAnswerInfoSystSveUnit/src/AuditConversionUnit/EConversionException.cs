/*
 * Gives EConversionException a single class object whose factory overloads build the exception the
 * same ways System.Exception can be built.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace AuditConversionUnit
{
    [TUnitNameAttribute("AuditConversionUnit")]
    public partial class EConversionException : System.Exception
    {
        [CLSCompliantAttribute(false)][ComVisibleAttribute(false)]
        public partial class Meta : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public Meta() : base() { FInstanceTypeHandle = typeof(EConversionException).TypeHandle; }
            /// <summary>
            /// Instance is stored before the exception class's static constructor is forced to run.
            /// </summary>
            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(EConversionException).TypeHandle);
            }
            
            /// <summary>
            /// The three overloads match the three constructor shapes: no arguments, a message, and
            /// a message with an inner exception. Each returns a new EConversionException.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307() { return new EConversionException(); }
            
            public virtual object __n44d8890f883820620ec58307(string message) { return new EConversionException(message); }
            
            public virtual object __n44d8890f883820620ec58307(string message, System.Exception innerException) { return new EConversionException(message, innerException); }
            
        }
        
    }
    
}
