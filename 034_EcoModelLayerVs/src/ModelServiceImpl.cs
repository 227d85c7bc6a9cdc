using System;
using Eco.Ide;
using Eco.ModelLayer;
using Eco.ModelLayer.Bds;

namespace Eco.ModelLayer.Vs
{
  public class ModelServiceImpl : IModelService, IModelCodeCompiledService
  {
    public ModelServiceImpl()
    {
    }

    /// <summary>
    /// A project with no model counts as not recently compiled, so callers never see a null
    /// dereference here.
    /// </summary>
    bool IModelCodeCompiledService.IsRecentlyCompiled(IIdeProject project) 
    {
			IModel model = ((IModelService)this).GetModelForProject(project);
			if (model == null)
				return false;
      return model.IsRecentlyCompiled;
    }

    IModel IModelService.GetModelForProject(IIdeProject project) {
      throw new Exception ("The method or operation is not implemented.");
    }
  }
}
