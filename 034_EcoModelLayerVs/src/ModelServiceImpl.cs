/*
 * Hands out one ModelImpl per project, created on first request and keyed by the project's file
 * name, and answers whether that model was recently compiled.
 */
using System;
using System.Collections;
using Eco.Ide;
using Eco.Ide.VS2005;
using Eco.ModelLayer;
using Eco.ModelLayer.Bds;

namespace Eco.ModelLayer.Vs
{
  public class ModelServiceImpl : IModelService, IModelCodeCompiledService
  {
    private readonly EcoVsPackage m_Package;

    /// <summary>
    /// One model a project, by the project's file name, made when it is first asked for.
    /// </summary>
    private readonly Hashtable models = new Hashtable();

    public ModelServiceImpl(EcoVsPackage package)
    {
      m_Package = package;
    }

    bool IModelCodeCompiledService.IsRecentlyCompiled(IIdeProject project) 
    {
			IModel model = ((IModelService)this).GetModelForProject(project);
			// A null model comes only from a null project, which counts as not recently compiled.
			if (model == null)
				return false;
      return model.IsRecentlyCompiled;
    }

    IModel IModelService.GetModelForProject(IIdeProject project) {
      if (project == null)
        return null;
      // The project must be an IdeProjectImpl; any other implementation makes the cast throw.
      if (!models.Contains(project.FileName))
        models[project.FileName] = new ModelImpl(((IdeProjectImpl)project).Project, this, m_Package);
      return (ModelImpl)models[project.FileName];
    }
  }
}
