using System;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	public partial class TADODataSet
	{
		/// <summary>
		/// This body adds nothing; AOwner goes straight to the base constructor.
		/// </summary>
		public TADODataSet(Component AOwner) : base(AOwner)
		{
		}
	}
}
