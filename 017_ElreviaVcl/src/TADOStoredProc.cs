using System;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	public partial class TADOStoredProc
	{
		/// <summary>
		/// This body adds nothing; AOwner goes straight to the base constructor.
		/// </summary>
		public TADOStoredProc(Component AOwner) : base(AOwner)
		{
		}
	}
}
