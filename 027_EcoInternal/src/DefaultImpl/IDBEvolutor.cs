using Eco.Persistence.Connection;
using Eco.Persistence.ORMapping;

namespace Eco.Internal.DefaultImpl
{
	/// <summary>
	/// Brings a database made for an older model to the current one: CalculateScript works out
	/// the changes, the Generate methods show them, ExecuteScript carries them out.
	/// </summary>
	public interface IDBEvolutor
	{
		void CalculateScript();

		string[] GenerateDbScript();

		string[] GenerateMappingScript();

		string[] GenerateWarnings();

		string[] GenerateErrors();

		string[] GenerateExecutedStatements();

		void ExecuteScript();

		FormerNamesHandler GetFormerNamesHandler();

		/// <summary>The database being evolved.</summary>
		IDatabase Database { get; }
	}
}
