/*
 * Creates a new Eco package for a create-package request and returns its unique-name descriptor,
 * or null when nothing could be created. The package goes under the Eco package found at or just
 * above the parent node. Failing that, it goes at the top level of the project's Eco model.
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
using Elrevia.SCI;

using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;

namespace Elrevia.Together.EcoPerformers
{	
	public class ProjectCreatePackagePerformer : ProjectCreatePerformer	
	{
		
		protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template)
		{		
			UniqueNameDescriptor pckgUnd = null;
			EcoPackage objPackage = null;
			Entity parentPackageEntity;
			// The string != compares by value; any node other than an EcoPackage is replaced by
			// its own parent, one level up only.
			if (((Element)parent).getUniqueName().getMetaclass() != "EcoPackage")
			{
				parentPackageEntity = ((Element)parent).getParent();
			}
			else
			{
				parentPackageEntity = parent;
			}
			EcoPackage ecoParentPackage = EcoHelperImpl.FindEcoElement(parentPackageEntity) as EcoPackage;	
			if (ecoParentPackage != null)
			{				
				// entity is a package
				objPackage = ecoParentPackage.AddNewPackage();				
			}
			else
			{
				// entity must be a project
				if (((Element)parent).getUniqueName().getMetaclass() != "Project")
				{
					// This step starts again from the original parent, not from
					// parentPackageEntity.
					parent = ((Element)parent).getParent();
				}
				SciProject nodeSciProject = SciHelperAccess.SciHelper.FindSciProject(parent);
				EcoModel ecoModel = EcoModelEnsurer.GetEnsuredEcoModel(nodeSciProject);
				if(ecoModel != null)
				{
					objPackage = ecoModel.AddNewPackage();
				}
			}			
			if(objPackage != null)
			{		
				// On both paths, the entity passed to updateEntity is parentPackageEntity.
				pckgUnd = EcoUtil.CreateUNDescriptor(objPackage);			
				// notify  model is changed
				Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().updateEntity(parentPackageEntity);
			}
			return pckgUnd;
		}		
	}	
}
