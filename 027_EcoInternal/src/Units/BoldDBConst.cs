/*
 * Declares resource-key constants for schema generation and evolution messages. Each value is the
 * qualified class name, a colon and the constant's own name, which is the key form BoldSqlSymbols
 * passes to LoadResString.
 */
using Elrevia.Delphi;

namespace Eco.Internal.Units
{
	public sealed class BoldDBConst
	{
		[TResourceKeyString]
		public const string sGenerateDatabaseSchema = "Eco.Internal.BoldDBConst:sGenerateDatabaseSchema";

		[TResourceKeyString]
		public const string sSchemaGenerationAborted = "Eco.Internal.BoldDBConst:sSchemaGenerationAborted";
		
		[TResourceKeyString]
		public const string sCannotEvolve_NoOldMapping = "Eco.Internal.BoldDBConst:sCannotEvolve_NoOldMapping";

		[TResourceKeyString]
		public const string sCannotEvolve_NoNewMapping = "Eco.Internal.BoldDBConst:sCannotEvolve_NoNewMapping";

		[TResourceKeyString]
		public const string sCannotCreateSchema_NoNewMapping = "Eco.Internal.BoldDBConst:sCannotCreateSchema_NoNewMapping";

		/// <summary>
		/// Has an empty body, so a call has no effect.
		/// </summary>
		public static void TouchDBConst ()
		{
		}
	}
}
