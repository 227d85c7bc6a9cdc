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
using Elrevia.SCI;




using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;

namespace Elrevia.Together.EcoPerformers
{	
	public class ProjectCreateClassPerformer : ProjectCreatePerformer	{			
		protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template)
		{			
			// when Create Class is initiated from some place within a project,
			// parent won't be the project but any of the elements within a project
			// therefore, always find our parent project when creating a new class

			// ok, just bother finding direct parent package element for new Class
			UniqueNameDescriptor clsUnd = null;				
			EcoClass objClass = null;
			// A parent that is not a package is replaced by its own parent, only one level up.
			if (((Element)parent).getUniqueName().getMetaclass() != "EcoPackage")
			{
				parent = ((Element)parent).getParent();
			}
			EcoPackage ecoParentPackage = EcoHelperImpl.FindEcoElement(parent) as EcoPackage;									
			// If no package is found there, no class is made and null is returned.
			if (ecoParentPackage != null)
			{								
				objClass = ecoParentPackage.AddNewClass();
			}				
			if (objClass != null)
			{
				clsUnd = EcoUtil.CreateUNDescriptor(objClass);
			}
			return clsUnd;
		}		
	}
}
