/*
 * Gives the exception for a failed file conversion its constructors: without a message, with a
 * message, or with a message and its cause, each passed to the base.
 */
namespace AuditConversionUnit
{
    /// <summary>A file's conversion to the program's version failed.</summary>
    public partial class EConversionException
    {
        public partial class Meta
        {
            public static Meta Instance;
        }

        public EConversionException()
        {
        }

        public EConversionException(string message) : base(message)
        {
        }

        /// <summary>
        /// innerException keeps the failure that stopped the conversion.
        /// </summary>
        public EConversionException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
