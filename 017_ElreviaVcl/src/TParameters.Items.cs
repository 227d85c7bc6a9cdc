using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
	public partial class TParameters
	{
		// Set by Update when an item changes; AppendParameters pushes the list and clears it.
		internal bool FModified;

		/// <summary>The parameter at Index.</summary>
		[IndexerName("ParamValues")]
		public new TParameter this[int Index]
		{
			get { return this.GetItem(Index); }
			set { this.SetItem(Index, value); }
		}

		/// <summary>ParseSQL's scan: the text being rewritten and the character at the scan position.</summary>
		private struct ParseState
		{
			public System.Text.StringBuilder Buffer;

			public char CurChar;
		}

		/// <summary>Creates one parameter per :name placeholder of the command's text.</summary>
		private static void RefreshFromCommandText(TParameters Self)
		{
			Self.ParseSQL(Self.Command.CommandText, true);
		}
	}
}
