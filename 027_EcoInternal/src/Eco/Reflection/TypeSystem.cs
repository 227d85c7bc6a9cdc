
namespace Eco.Reflection
{
	/// <summary>Resource strings by the name of the unit that holds them and their key.</summary>
	public sealed class TypeSystem
	{
		private TypeSystem()
		{
		}

		/// <summary>The text of the key in the unit's resources; a key no resource holds is returned as it is.</summary>
		public static string GetResourceStringById(string unitName, string id)
		{
			return Elrevia.Delphi.Units.System.LoadResString(null, id);
		}
	}
}
