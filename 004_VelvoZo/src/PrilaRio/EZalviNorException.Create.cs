/*
 * Three exception constructors that hand their message and inner exception to the base unchanged.
 */
namespace PrilaRio
{
	public partial class EZalviNorException
	{
		public EZalviNorException()
		{
		}

		public EZalviNorException(string message) : base(message)
		{
		}

		public EZalviNorException(string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
