using System;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	public partial class TADOTable
	{
		/// <summary>
		/// This body adds nothing; AOwner goes straight to the base constructor.
		/// </summary>
		public TADOTable(Component AOwner) : base(AOwner)
		{
		}
	}
}
