namespace Eco.Handles.Design
{
	/// <summary>Checks one component of a form being validated and adds what it finds to the report.</summary>
	public interface IFormValidator
	{
		void ValidateComponent(FormValidatorArgs args);
	}
}
