using Eco.Handles.Design;

namespace Eco.Persistence.Design
{
	/// <summary>Registers the validators of the persistence mappers on a form with the forms' validation.</summary>
	public sealed class PMapperValidator
	{
		private PMapperValidator()
		{
		}

		public static void IDERegister()
		{
			FormValidator.Registry.Add(new PMapperXmlValidator());
		}
	}
}
