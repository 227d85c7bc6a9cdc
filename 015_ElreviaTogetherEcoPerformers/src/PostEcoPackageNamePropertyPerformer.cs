/*
 * After a package rename, brings the file system and the package diagram in line with the new
 * name. The Eco package's current name replaces the value passed in before the base post-rename
 * step runs. The package's folder is then moved on disk and re-included in the IDE project.
 * Finally, the first child package diagram gets its cached path and its name updated.
 */
using System;
using System.IO;

using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

using Elrevia.Together.DiagramClass.DiagramPersistence;
using Elrevia.Together.ModelPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.SCI;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.DiagramClass.Storage;
using Elrevia.Together.InternalAPI;
using Elrevia.Together.OpenAPI3.Builder;

namespace Elrevia.Together.EcoPerformers
{
	public class PostEcoPackageNamePropertyPerformer : Elrevia.Together.DiagramClass.ModelPerformers.PostNamePropertyPerformer
	{
		protected override void  PostSetValue(Element element, string propName, string newValue, string oldValue)
		{
			#region EcoPackage handling
			
			EcoPackage pckg = EcoHelperImpl.FindEcoElement(element) as EcoPackage;				
			newValue = pckg.Name;
			
			base.PostSetValue(element, propName, newValue, oldValue);
			
			#endregion EcoPackage handling
			#region Package Diagram handling
			
			SciNamespace sciNS = ((SciClass)pckg.GetSciElement()).ContainingNamespace;
			// compute full oldFolder name
			// find namespace parent namespaces
			string oldFolder = oldValue + "\\";
			// Walking up the Owner chain prepends each ancestor name, so renaming Old to New
			// inside package A gives A\Old\ at this point.
			EcoPackage parent = pckg.Owner;
			while (parent != null)
			{
				oldFolder = parent.Name + "\\" + oldFolder;
				parent = parent.Owner;					
			}
			// With the project model folder P in front this becomes P\A\Old\. The next line cuts
			// it at the last occurrence of the old name and appends the new one, giving P\A\New
			// with no trailing separator.
			oldFolder = SciUtils.GetProjectModelFolder(sciNS) + "\\" + oldFolder;
			
			// compute full newName
			string newFolder  = oldFolder.Substring(0, (oldFolder.LastIndexOf(oldValue))) + newValue;
			IIdeProject ecoProject = ProjectManagerAccess.Instance.IdeGroup.GetProject(sciNS.Project.Name);
			
			Container container = (Container) element;
			
			ReferenceCollection packageDiagramCollection = null;
			ReferenceCollectionEnumeration refColEnum = container.childReferenceCollections();
			while(refColEnum.hasMoreElements())						
			{
				ReferenceCollection refCol = refColEnum.next();
				if ("Package Diagram".Equals(refCol.getPropertyValue("$metaclass")))
				{
					packageDiagramCollection = refCol;
					break;
				}		
			}
			
			DSDiagramStorageImpl dsStore = DSDiagramStorageImpl.Instance;	
			// The storage's notification listener is switched off around the move and switched
			// back on in finally. This happens even when Directory.Move throws, for example
			// because the target folder already exists. The old folder is excluded before the move
			// and the new one included after it.
			dsStore.DisableNotificationListener = true;
			try
			{					
				// move folder
				ecoProject.ExcludeFolder(oldFolder);
				Directory.Move(oldFolder,newFolder);
				ecoProject.IncludeFolder(newFolder); 			
				
				if (packageDiagramCollection != null)
				{
					DSDiagram diag = (DSDiagram) dsStore.FindById(packageDiagramCollection.getUniqueName().getID());
					diag.CachedFullPath = newFolder + "\\" + diag.FileName;
				}
			}				                
			finally
			{
				dsStore.DisableNotificationListener = false;				
			}		
			
			#endregion Package Diagram handling
				
			if (packageDiagramCollection != null)
			{
				// Renaming the diagram collection happens only after the listener flag has been
				// cleared.
				packageDiagramCollection.setPropertyValue("$name", newValue);
			}
		}
	}
}
