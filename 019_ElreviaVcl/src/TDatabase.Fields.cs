using System;
using System.Collections.Generic;

namespace Elrevia.Vcl
{
	public partial class TDatabase
	{
		/// <summary>
		/// The TSession this database works in.
		/// </summary>
		internal TSession FSession;
	}
}
