using System;

using Elrevia.Together.EcoPerformers;
using Elrevia.Together.EcoPerformers.Basics;

using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.EcoPerformers
{
	/// <summary>
	/// Performer for the which handles property change request of a Project element
	/// </summary>
	public class ProjectPropertyPerformer:SciPropertyPerformer
	{
		// Public constructor
		public ProjectPropertyPerformer():base()
		{
			
		}

		/// <summary>
		/// Gets the value of the specified Project property
		/// </summary>
		/// <param name="objElement">Source element</param>
		/// <param name="sPropertyName">property name.</param>
		/// <returns>the property value, else empty</returns>
		protected override string GetValue(Element objElement, string sPropertyName)
		{
			string sResult = "";
			
			// The project is found by the element's unique name; an unknown project leaves the
			// result empty.
			IIdeProject project = IdeCoreAccess.ProjectManager.IdeGroup.GetProject(objElement.getUniqueName().getName());
			if(project != null)
			{
				// Only "$name" and "Path" are answered; any other property name returns an empty
				// string, never null.
				if("$name".Equals(sPropertyName))
				{
				    sResult = project.Name;
				}
				else if("Path".Equals(sPropertyName))
				{
				    sResult = project.Path;
				}
			}
			return sResult;
		}
		
		
		/// <summary>
		/// Checks whether SciProject properties can be set
		/// </summary>
		/// <param name="objElement">Element to set</param>
		/// <param name="sPropertyName">Name of the property</param>
		/// <param name="sPropValue">Value of the property</param>
		/// <returns>always false</returns>
		protected override bool CanSetValue(Element objElement, string sPropertyName, string sPropValue)
		{
			// Every project property is reported as not settable, and SetValue makes no change and
			// returns null.
			return false;
		}

		/// <summary>
		/// Performs esential set for a SciProject element property.
		/// </summary>
		/// <param name="objElement"></param>
		/// <param name="sPropName"></param>
		/// <param name="sPropValue"></param>
		/// <returns>always null</returns>		
		protected override Property SetValue(Element objElement, string sPropName, string sPropValue)
		{
			return null;
		}
		
	}
}
