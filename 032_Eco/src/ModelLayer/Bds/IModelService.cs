using Eco.Ide;

namespace Eco.ModelLayer.Bds
{
	/// <summary>The IDE service that gives the model of a project.</summary>
	public interface IModelService
	{
		IModel GetModelForProject(IIdeProject project);
	}
}
