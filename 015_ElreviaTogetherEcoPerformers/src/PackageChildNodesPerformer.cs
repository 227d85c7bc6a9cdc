/*
 * Lists the child nodes of an Eco package for the diagram model: descriptors for its sub-packages
 * first, then descriptors for its classes.
 */
using System;
using System.Collections;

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
using Elrevia.Together.DesignModel.DSModel;




using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;

using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.EcoPerformers
{
	public class PackageChildNodesPerformer : EcoChildNodesPerformer
	{
		/// <summary>
		/// Returns an empty set when the parent is not an Eco package; elements marked Deleted are
		/// left out.
		/// </summary>
		protected override ICollection GetChildNodes(Entity parent, bool onlyNew)
		{	
			Hashset nodes = new Hashset();
			try
			{
				EcoPackage objEcoPack = EcoUtil.FindCodeElement(parent) as EcoPackage;
				if(objEcoPack == null)
				{
					return nodes;
				}		
				
				foreach(EcoPackage objChildPackage in objEcoPack.Packages)
				{

					if(!objChildPackage.Deleted)
					{	
						
						// Each descriptor is built by EcoUtil.CreateUNDescriptor, the same helper
						// the class loop uses.
						nodes.Add(EcoUtil.CreateUNDescriptor(objChildPackage));	
	    			}
				}	

				foreach(EcoClass objClass in objEcoPack.Classes)
				{								

				    if (!objClass.Deleted)
				    {
					nodes.Add(EcoUtil.CreateUNDescriptor(objClass));	
				    }
				}		
			}
			catch(Exception e)
			{
			}
			// Any exception while walking the package is swallowed, so the caller receives
			// whatever descriptors were added before it, possibly none.
			return nodes;
		}		
	}
}
