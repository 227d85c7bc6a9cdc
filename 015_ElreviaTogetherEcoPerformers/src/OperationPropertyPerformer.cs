/*
 * Maps properties of an operation shown in the diagram onto the Eco operation behind it. Each
 * method first resolves the element to an EcoOperation through EcoUtil.FindCodeElement. Property
 * names that the base class treats as tagged values go to the shared tagged-value helpers before
 * the specific names are tried. Modifier flags live in the SCI element's property table, while
 * name, parameters, return type, visibility, stereotype and alias go through the Eco operation.
 * AddProperty lets extra parameters be appended to the parameter list.
 */
using System;

using Elrevia.SCI;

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

using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;
using Elrevia.Together.EcoDiagram.Properties;

namespace Elrevia.Together.EcoPerformers
{
	public class OperationPropertyPerformer : SciPropertyPerformer
	{		

	    public OperationPropertyPerformer()
		{
		}

		protected override string GetValue(Element objElement, string sPropertyName)
		{	
		
			String m_sPropValue = "";
		
			// Anything that is not an Eco operation yields an empty string, as does any property
			// name not handled below.
			EcoOperation objModelElem = EcoUtil.FindCodeElement(objElement) as EcoOperation;
			if(objModelElem == null)
			{
				return m_sPropValue;
			}

			// Checked first, so a name recognised as a tagged value never reaches the switch.
			if(PropIsTaggedValue(sPropertyName,objModelElem))
				return GetTaggedValue(sPropertyName, objModelElem);
				
			switch(sPropertyName)
			{
				case "$name":
					m_sPropValue = objModelElem.Name;				
					break;				

				case "Alias":
					m_sPropValue = objModelElem.TaggedValues.GetTaggedValue("Ts.Alias");
					break;
				
				case "Params":
					m_sPropValue = objModelElem.Parameters;									
					break;

				case "$abstract":
					m_sPropValue = objModelElem.GetSciElement().SciProperties[SciProperty.OE_ABSTRACT].ToString();
					break;
				
				case "Sealed":
					m_sPropValue = objModelElem.GetSciElement().SciProperties[SciProperty.FINAL_SEALED].ToString();
					break;

				case "Override":
					m_sPropValue = objModelElem.GetSciElement().SciProperties[SciProperty.OVERRIDE].ToString();
					break;

				case "Static":
					m_sPropValue = objModelElem.GetSciElement().SciProperties[SciProperty.OE_STATIC].ToString();
					break;

				case "Virtual":
					m_sPropValue = objModelElem.GetSciElement().SciProperties[SciProperty.VIRTUAL_POLYMORPHIC].ToString();
					break;
				
				case "@stereotype":
					m_sPropValue = objModelElem.Stereotype;						
					break;
				
				case "Constructor":
					// The result is the text of a bool: "True" only when the SCI element kind is
					// FUNCTION.
					m_sPropValue = (objModelElem.GetSciElement().Kind == SciElementKind.FUNCTION).ToString();
					break;

				case "Visibility":
					m_sPropValue = objModelElem.Visibility;
					break;

				case "$shortType":
					m_sPropValue = objModelElem.ReturnType;
					break;
			}
			return m_sPropValue;
		}

		override protected Property SetValue(
			Element	objElement, 
			string	sPropName, 
			string	sPropValue)
		{
			bool bModelChanged						= false;
			// The trimmed text is what gets stored, but the returned PropertyAdapter carries the
			// value exactly as it was passed in.
			string sPropValueTrim				= sPropValue.Trim();
			EcoOperation objModelElem				= EcoUtil.FindCodeElement(objElement) as EcoOperation;
			
			try
			{
				if(PropIsTaggedValue(sPropName,objModelElem))
				{
					HandleTaggedValue(sPropName, sPropValueTrim, objModelElem);
					return new PropertyAdapter(sPropName, sPropValue, objElement);
				}
				
				switch(sPropName)
				{
					case "Visibility":
						objModelElem.Visibility = sPropValueTrim;
						bModelChanged = true;
						break;

					case "Static":
						// The flag becomes true only on an exact, case-sensitive match with
						// "True". For example, " True " trims to "True" and sets it, while "true"
						// clears it.
						objModelElem.GetSciElement().SciProperties[SciProperty.OE_STATIC] = bool.TrueString.Equals(sPropValueTrim);
						bModelChanged = true;
						break;

					case "Virtual":
						objModelElem.GetSciElement().SciProperties[SciProperty.VIRTUAL_POLYMORPHIC] = bool.TrueString.Equals(sPropValueTrim);
						bModelChanged = true;
						break;

					case "$abstract":
						objModelElem.GetSciElement().SciProperties[SciProperty.OE_ABSTRACT] = bool.TrueString.Equals(sPropValueTrim);
						bModelChanged = true;
						break;

					case "Override":
						objModelElem.GetSciElement().SciProperties[SciProperty.OVERRIDE] = bool.TrueString.Equals(sPropValueTrim);
						bModelChanged = true;
						break;

					case "@stereotype":
						objModelElem.Stereotype = sPropValueTrim;
						bModelChanged = true;
						break;

					case "Alias":
						objModelElem.TaggedValues.SetTaggedValue("Ts.Alias",sPropValueTrim);
						bModelChanged = true;
						break;

					case "$name":
						// A name the operation rejects leaves the model untouched, so the method
						// returns null.
						if(objModelElem.CanSetName(sPropValueTrim))
						{
							objModelElem.Name = sPropValueTrim;
							bModelChanged = true;
						}
						break;

					case "Params":
						objModelElem.Parameters = sPropValueTrim;
						bModelChanged = true;
						break;

					case "$shortType":
						// An empty return type is accepted, as is any valid language-independent
						// identifier; anything else is ignored without change.
						if (sPropValueTrim == null || sPropValueTrim.Equals("") || EcoElement.IsValidLanguageIndependentIdentifier(sPropValueTrim))
						{
							objModelElem.ReturnType = sPropValueTrim;
							bModelChanged = true;
						}
						break;
				}
			}
			catch(Exception e)
			{
				// Any exception while applying the change also yields null, the same result as an
				// unknown property name or a rejected value.
				return null;
			}
			return bModelChanged ? new PropertyAdapter(sPropName, sPropValue, objElement) : null;
		}		
		
		protected override bool CanAddProperty(
			Element objElement, 
			string propName, 
			string propValue)		
		{
			return true;
		}		

		/// <summary>
		/// Only "Params" is handled: the trimmed value is appended to the existing list after a
		/// comma and space. For example, "int a" plus " string b " gives "int a, string b", and an
		/// empty list simply takes the value. The method returns null in every case.
		/// </summary>
		override protected Property AddProperty(Element objElement, string sName, string sValue)
		{
			sValue=sValue.Trim();
			EcoOperation	objModelElem = EcoUtil.FindCodeElement(objElement) as EcoOperation;
			if("Params" == sName)
			{
				String val=objModelElem.Parameters.Trim();
				
				if(val==null || val.Equals(""))
				{
					objModelElem.Parameters = sValue;
				}
				else
				{
					objModelElem.Parameters = val+", "+sValue;
				}
			}
			return null;
		}
	}
}
