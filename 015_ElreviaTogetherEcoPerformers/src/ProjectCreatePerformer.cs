/*
 * Declares an abstract base, derived from EcoCreateNodePerformer, that the package and class
 * create performers extend; it adds no members of its own.
 */
using Elrevia.Together.DesignModel.DSModel.Exception;

using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Code;
using Elrevia.Together.OpenAPI3.IDECore.Information;
using Elrevia.Together.OpenAPI3.IDECore.Operation;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.TaskMgmt;
using Elrevia.Together.OpenAPI3.ProjectMgmt.Api;
using Elrevia.SCI;

using Elrevia.Together.EcoDiagram;
using Elrevia.Together.EcoDiagram.Properties;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;

namespace Elrevia.Together.EcoPerformers
{	
	public abstract class ProjectCreatePerformer : EcoCreateNodePerformer
	{
		
		/// <summary>
		/// Protected, so only derived classes can construct it; the body does nothing beyond the
		/// base constructor.
		/// </summary>
		protected ProjectCreatePerformer()
		{
			
		}
	}
}
