/*
 * Reads, validates and writes the properties of a class attribute found through its model element.
 * Tagged-value names are handled before a switch over fixed names such as type, visibility,
 * initial value, alias and stereotype. The name carries a derived flag in text form: a leading "/"
 * on read or write mirrors the "[TV]derived" tagged value. GetValue, CanSetValue and SetValue
 * therefore all treat "/total" as the name "total" with derived set.
 */
using System;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.EcoPerformers
{
	public class AttributePropertyPerformer : SciPropertyPerformer
	{
		public AttributePropertyPerformer()
		{}
		
		protected override string GetValue(Element objElement, string sPropertyName) 
		{
			string result = "";
			
			EcoAttribute eAttrib = EcoUtil.FindCodeElement(objElement) as EcoAttribute;
			if (eAttrib == null)
				return "";
				
			if (PropIsTaggedValue(sPropertyName, eAttrib))
			{
			    return GetTaggedValue(sPropertyName, eAttrib);
			}
				
			switch(sPropertyName)
			{
				case "$name": 
					result = eAttrib.Name; 
					// Example: an attribute named "total" whose "[TV]derived" equals "True" reads
					// back as "/total".
					if( objElement.getPropertyValue("[TV]derived") == bool.TrueString ) 
						result = "/" + result; 
					break; 
				case "TypeName":
				case "$shortType": result = eAttrib.Type; break;
				case "InitialValue": result = eAttrib.InitialValue; break;
				case "Visibility": result = eAttrib.Visibility; break;
				// The alias is stored as the attribute's "Ts.Alias" tagged value rather than as a
				// field.
				case "Alias": result = eAttrib.TaggedValues.GetTaggedValue("Ts.Alias"); break;
				case "@stereotype": result = eAttrib.Stereotype; break;
				default: break;
			}
			
			return result;
		}
		
		protected override bool CanSetValue(Element objElement, string sPropertyName, string sPropValue) 
		{
			bool bSet = true;
			
			string str = sPropValue.Trim();
			int nLen = str.Length;
			  
			EcoAttribute eAttrib = EcoUtil.FindCodeElement(objElement) as EcoAttribute;
			
			if (PropIsTaggedValue(sPropertyName, eAttrib))
				return true;
			
			switch(sPropertyName)
			{
				case "InitialValue":
				case "@stereotype":
				case "Alias":
				     bSet = true; 
				     break;
				case "Visibility":
				case "Static":
				case "Const":
				   bSet = nLen > 0; break;
				case "TypeName":
				case "$shortType":
				    // An empty type or one of "class", "struct" or "interface" is rejected; any
				    // other value must pass IsValidIdentifier.
				    switch(str)
					{
					    case "class":
						case "struct":
						case "interface":
						case "":
						   bSet = false;
						   break;
						default:
						   bSet = eAttrib.IsValidIdentifier(str);
						   break;
				    }
				    break;
			    case "$name":
			       if (str == "stuct") 
				        bSet = false;
				   else if (eAttrib != null)
				   {
					    // A leading "/" marks a derived attribute and is removed before the check.
					    // Keeping the current name is always allowed, e.g. "/total" on an
					    // attribute named "total".
					    if (str.StartsWith("/"))
					    {
					        str = str.Substring(1);
					        if (eAttrib.Name == str)
						       bSet = true;
					        else
					           bSet = eAttrib.CanSetName(str);
				        }
				        else
				    	{
				    	   bSet = (str == eAttrib.Name || eAttrib.CanSetName(str));
				    	}
				   }
				   break;
				default: break;
			}
			
			return bSet;
		}
		
		protected override Property SetValue(Element objElement, string sPropName, string sPropValue) 
		{
			bool bResult = false;
			string str = sPropValue.Trim();
			
			EcoAttribute eAttrib = EcoUtil.FindCodeElement(objElement) as EcoAttribute;
			
			// Any exception in this block is swallowed. Because bResult is only set after an
			// assignment succeeds, such a call returns null.
			try {
			if (PropIsTaggedValue(sPropName, eAttrib))
			{
				HandleTaggedValue(sPropName, str, eAttrib);
				PropertyCache cache = (PropertyCache)objElement;
				cache.ClearPropertyCache("$name", true /*recursive in case it's a role*/);
				// if [TV]derived is set to true and [TV]persistence does not exist 
				// create it and set it to "transient"!!
				if( sPropName == "[TV]derived" && str == bool.TrueString )
				{
					if( GetTaggedValue("[TV]persistence", eAttrib) != "transient" )
					{
						objElement.setPropertyValue("[TV]persistence", "transient" );
					}
				}
				return new PropertyAdapter(sPropName, sPropValue, objElement);
			}
			
			switch(sPropName)
			{
				case "Visibility":
					eAttrib.Visibility = str;
					bResult = true; 
					break;
				case "Alias":
					eAttrib.TaggedValues.SetTaggedValue("Ts.Alias", str);
					bResult = true; 
					break;
				case "@stereotype":
					eAttrib.Stereotype = str;
					bResult = true; 
					break;
				case "InitialValue":
					eAttrib.InitialValue = str;
					bResult = true; 
					break;
				case "TypeName":
				case "$shortType": 
					// An invalid identifier leaves the type unchanged and makes the call return
					// null.
					if (!eAttrib.IsValidIdentifier(str))
						break;
					eAttrib.Type = str; 
					bResult = true; 
					break;
				case "$name":
					// The slash prefix becomes the "[TV]derived" tagged value: "/total" stores
					// "total" with derived "True", while "total" stores it with "False".
					if (str.StartsWith("/")) 
					{
						eAttrib.Name = str.Substring(1);
						objElement.setPropertyValue("[TV]derived", bool.TrueString);
					}
					else 
					{
						eAttrib.Name = str;
						objElement.setPropertyValue("[TV]derived", bool.FalseString);
					}
					bResult = true; 
					break;
				default: break;
			}
			} catch(Exception){
			
			}
			
			if(!bResult) 
				return null;
			
			return new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(sPropName, sPropValue, objElement);
		}
	}
}
