/*
 * Overrides one step of SciChildLinksPerformer so that a package entity is bound to the Eco
 * element found for it.
 */
using Elrevia.Together.OpenAPI3.Actions.External;
using Elrevia.Together.OpenAPI3.CloneBoard;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Code;
using Elrevia.Together.OpenAPI3.IDECore.External;
using Elrevia.Together.OpenAPI3.IDECore.Information;
using Elrevia.Together.OpenAPI3.IDECore.Operation;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.ProjectMgmt.Api;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.TaskMgmt;
using Elrevia.SCI;




using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;

namespace Elrevia.Together.EcoPerformers
{
	public class PackageChildLinksPerformer : SciChildLinksPerformer
	{			
		/// <summary>
		/// Looks up the Eco element for the entity and binds it under the entity's unique-name ID.
		/// When no Eco element is found, nothing is bound and no error is raised.
		/// </summary>
		protected override void bindModelElement(Entity entity)
		{
			EcoElement ecoPackage = EcoHelperImpl.FindEcoElement(entity);
			if (ecoPackage != null)
			{
				EcoHelperImpl.BindEcoObject(ecoPackage, entity.getUniqueName().getID());
			}
		}
	}
}
