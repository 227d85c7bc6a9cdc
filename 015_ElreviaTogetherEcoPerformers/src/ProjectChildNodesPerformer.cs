/*
 * Lists the top-level nodes of a project in the diagram model. These are the Eco model's packages,
 * then the classes and child namespaces of the project's root namespace.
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




using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;

using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.EcoPerformers
{
	public class ProjectChildNodesPerformer : EcoChildNodesPerformer
	{		

		protected override ICollection GetChildNodes(Entity parent, bool onlyNew)
		{
			Hashset hashset = new Hashset();
			try
			{
				SciProject nodeSciProject = SciHelperAccess.SciHelper.FindSciProject(parent);
				// GetEnsuredEcoModel creates the Eco model when the project has none yet, so the
				// package loop always has a model to read.
				EcoModel ecoModel = EcoModelEnsurer.GetEnsuredEcoModel(nodeSciProject);
				foreach(EcoPackage pckg in ecoModel.Packages)
				{					
					hashset.Add(EcoUtil.CreateUNDescriptor(pckg));
				}
			
				SciNamespace rootNamespace = nodeSciProject.RootNamespace;
				// Without a root namespace only the Eco packages are returned.
				if (rootNamespace == null)
					return hashset;
					
				IEnumerator sciClassEnum = rootNamespace.Classes.GetEnumerator();
				while(sciClassEnum.MoveNext())
				{
				    hashset.Add(Elrevia.Together.ModelPerformers.Basics.SciUtils.CreateUNDescriptor(sciClassEnum.Current as SciClass));
				}

				IEnumerator en = rootNamespace.Namespaces.GetEnumerator();
				if (en != null)
				{
					while(en.MoveNext())
					{
						SciNamespace ns = en.Current as SciNamespace;
						// Namespaces whose qualified name starts with either of the two tested
						// prefixes are left out. As a prefix test, this also drops a name such as
						// SystemTools.
						if (!ns.QualifiedName.StartsWith("System") && !ns.QualifiedName.StartsWith("Microsoft"))
						{
							hashset.Add(Elrevia.Together.ModelPerformers.Basics.SciUtils.CreateUNDescriptor(ns));
						}
					}
				}
			}
			catch(Exception e)
			{
			}
			// Exceptions are swallowed, so the caller gets whatever was collected up to that
			// point.
			return hashset;
		}

	}
}
