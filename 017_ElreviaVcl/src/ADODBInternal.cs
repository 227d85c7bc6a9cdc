using System;

namespace Elrevia.Vcl
{
	/// <summary>Tables of the ADODB unit used when parameter objects are created.</summary>
	internal static class ADODBInternal
	{
		/// <summary>
		/// The ADO direction for each TParameterDirection ordinal, as ParameterDirectionValues,
		/// except that pdUnknown creates an input parameter: a new parameter object always gets a
		/// direction it can be executed with.
		/// </summary>
		internal static readonly uint[] ValidDirectionValues = { 1, 1, 2, 3, 4 };
	}
}
