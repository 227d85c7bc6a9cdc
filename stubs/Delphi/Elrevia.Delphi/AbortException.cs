// Stands in for the `Elrevia.Delphi` runtime's silent exception (raised to abandon an operation without an error message).
using System;

namespace Elrevia.Delphi
{
	/// <summary>The exception that abandons an operation quietly: callers catch it and report no error.</summary>
	public class AbortException : Exception
	{
		public AbortException() : base("Operation aborted")
		{
		}

		public AbortException(string message) : base(message)
		{
		}
	}
}
