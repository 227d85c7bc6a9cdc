/*
 * Handles the properties of an Eco package in the diagram: name, stereotype, alias and tagged
 * values. Each method resolves the element to an EcoPackage with EcoUtil.FindCodeElement.
 * CanSetValue decides whether an edit is allowed and SetValue applies it. In both, tagged-value
 * names go to the base class helpers before the named cases are tried.
 */
using System;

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
	public class PackagePropertyPerformer : SciPropertyPerformer
	{		
		public PackagePropertyPerformer()
		{
		}
		/// <summary>
		/// Returns an empty string when no package is found or the name is unknown;
		/// "$libraryImport" is the one case that returns null instead.
		/// </summary>
		protected override string GetValue(Element objElement, string sPropertyName)
		{
		
			String 			m_sPropValue = "";
			EcoPackage objModelElem = EcoUtil.FindCodeElement(objElement) as EcoPackage;
			if(objModelElem == null)
			{
				return m_sPropValue;
			}

			if(PropIsTaggedValue(sPropertyName,objModelElem))
				return GetTaggedValue(sPropertyName, objModelElem);
				
			switch(sPropertyName)
			{
				case "@stereotype":
					m_sPropValue = objModelElem.Stereotype;						
					break;							
				case "Alias":
					m_sPropValue = objModelElem.TaggedValues.GetTaggedValue("Ts.Alias");
					break;
				case "$name":
					m_sPropValue = objModelElem.Name;				
					break;		
				case "$libraryImport":
					m_sPropValue = null;
					break;												
			}
			return m_sPropValue;
		}

		protected override bool CanSetValue(
			Element objElement,
			string sPropertyName,
			string sPropValue)
		{
			// Starts as true, so once a package exists, any property name not tested below, known
			// or not, is reported as settable.
			bool canHandle			= true;
			string sPropValueTrim	= sPropValue.Trim();
			int iPVLen				= sPropValueTrim.Length;
			EcoPackage objModelElem	= EcoUtil.FindCodeElement(objElement) as EcoPackage;		

			if(objModelElem == null)
			{
				canHandle = false;
			}	
			else if(PropIsTaggedValue(sPropertyName,objModelElem))
			{
				canHandle = true;
			}
			else if ("@stereotype".Equals(sPropertyName))
			{
				canHandle = true;
			}	
			else if ("Alias".Equals(sPropertyName))
			{
				canHandle = true;
			}
			else if ("$name".Equals(sPropertyName))
			{
				// Renaming is allowed only when the package accepts the trimmed name, the same
				// check SetValue repeats before assigning it.
				canHandle = objModelElem.CanSetName(sPropValueTrim);
			}
			return canHandle;
		}

		/// <summary>
		/// Returns a PropertyAdapter holding the untrimmed value when the model changed. It returns
		/// null when no package is found, the name is unknown or rejected, or an exception is
		/// thrown.
		/// </summary>
		override protected Property SetValue(
			Element	objElement, 
			string	sPropName, 
			string	sPropValue)
		{
			bool bModelChanged				= false;		
			string sPropValueTrim			= sPropValue.Trim();
			EcoPackage objModelElem			= EcoUtil.FindCodeElement(objElement) as EcoPackage;

			if(objModelElem == null)
			{
				return null;
			}
			
			try
			{
				// Tagged values return an adapter straight away, without passing through the
				// changed flag.
				if(PropIsTaggedValue(sPropName,objModelElem))
				{
					HandleTaggedValue(sPropName, sPropValueTrim, objModelElem);
					return new PropertyAdapter(sPropName, sPropValue, objElement);
				}
				switch(sPropName)
				{
					case "Alias":
						// The alias is kept as the "Ts.Alias" tagged value, the same key GetValue
						// reads.
						objModelElem.TaggedValues.SetTaggedValue("Ts.Alias",sPropValueTrim);
						bModelChanged = true;
						break;
						
					case "@stereotype":					
						if(objModelElem != null)
						{
							objModelElem.Stereotype = sPropValueTrim;
							bModelChanged = true;
						}
						break;

					case "$name":
						if(objModelElem.CanSetName(sPropValueTrim))
						{
							objModelElem.Name = sPropValueTrim;
							bModelChanged = true;		
						}
						break;						
				}
			}
			catch(Exception e)
			{
				return null;
			}
			return bModelChanged ? new PropertyAdapter(sPropName, sPropValue, objElement) : null;
		}			

	}
}
