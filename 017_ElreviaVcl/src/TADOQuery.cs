using System;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	public partial class TADOQuery
	{
		/// <summary>
		/// This body adds nothing; AOwner goes straight to the base constructor.
		/// </summary>
		public TADOQuery(Component AOwner) : base(AOwner)
		{
		}
	}
}
