namespace Eco.Services
{
	/// <summary>The static side of one expression language (OCL or the action language), as the expression editor is given it.</summary>
	public interface ITypeService : IExpressionTypeService
	{
	}
}
