using System;

namespace Elrevia.Vcl
{
	/// <summary>An error raised by the ADO components.</summary>
	public partial class EADOError
	{
		public EADOError() : base("")
		{
		}

		public EADOError(string Msg) : base(Msg)
		{
		}

		public EADOError(string Msg, Exception InnerException) : base(Msg, InnerException)
		{
		}
	}
}
