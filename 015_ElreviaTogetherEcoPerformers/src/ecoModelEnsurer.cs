/*
 * Hands out the Eco model for a SCI project, creating one on first request and wiring its change
 * notifications to ModelAccess entity updates.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.OpenAPI3.IDECore.Project;

using Elrevia.SCI;

using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.EcoPerformers
{
	public abstract class EcoModelEnsurer
	{
		/// <summary>
		/// An existing model is returned as found; otherwise a new one is built with a
		/// ProjectCallBack bound to this project.
		/// </summary>
		public static EcoModel GetEnsuredEcoModel(SciProject sciProject)
		{
			EcoModel ecoModel = EcoModel.GetEcoModelForSciProject(sciProject);
			if (ecoModel == null)
			{				
				ProjectCallBack pcb = new ProjectCallBack(sciProject);
				ecoModel = new EcoModel(sciProject, new EcoElementChanged(pcb.NotifyCallback));	
			}
			return ecoModel;
		}
		
		private class ProjectCallBack
		{
			Element projElement;

			public ProjectCallBack(SciProject sciProject)
			{	
				// The project element is looked up once here, by the project's UIN, and reused for
				// every later notification.
				projElement = FindProjectElement(sciProject);
			}
			
			public void NotifyCallback(EcoElement element)
			{
				Element theElement;
				// A null element, or one with no matching model element, falls back to the project
				// element before updateEntity is called.
				if (element != null)
				{
					theElement = EcoHelperImpl.FindModelElement(element);
					if (theElement == null)
					{			
						theElement = projElement;
					}
				}
				else
				{
					theElement = projElement;
				}
				Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().updateEntity((Entity)theElement);
			}
			private static Entity FindProjectElement(SciProject sciProject)
			{				
				return Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().findElement(Elrevia.Together.OpenAPI3.SCI.SciHelperAccess.SciHelper.getUin(sciProject)) as Entity;
			}
		}
	}
}
