using System;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	/// <summary>A connection to a remote data service; nothing here uses more than its creation.</summary>
	public partial class TRDSConnection
	{
		public TRDSConnection(Component AOwner) : base(AOwner)
		{
		}
	}
}
