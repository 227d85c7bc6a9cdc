/*
 * Reads, validates and writes the properties of an association link by resolving the model element
 * to its EcoAssociation and mapping property names onto the association or one of its two ends.
 * GetValue, CanSetValue and SetValue follow the same order. Tagged-value names are handled first
 * and sent to the client end, the supplier end or the association itself. Only then does a switch
 * over fixed names run. Several names are aliases for one field, so "@clientRole" and "Client", or
 * "@link" and "SupplierLinkType", read and write the same value.
 */
using System;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.EcoPerformers
{
	public class AssociationLinkPropertyPerformer : SciPropertyPerformer
	{
		public AssociationLinkPropertyPerformer()
		{}
		
		/// <summary>
		/// Returns an empty string when the element is not an Entity or has no EcoAssociation, and
		/// for any name the switch does not list.
		/// </summary>
		protected override string GetValue(Element objElement, string sPropertyName) 
		{
			string result = "";
			
			Entity entity = objElement as Entity;
			
			EcoAssociation eAsso = EcoUtil.FindCodeElement(objElement) as EcoAssociation;
			if (entity == null || eAsso == null)
				return result;
			
			// A name recognised as a tagged value never reaches the switch, even if it matches a
			// fixed name. Sub-tagged names for "Client" or "Supplier" are read from that end, and
			// all others from the association.
			if (PropIsTaggedValue(sPropertyName, eAsso))
			{
				if (PropIsSubTaggedValue(sPropertyName, "Client", eAsso))
				{
					result = GetSubTaggedValue(sPropertyName, "Client", eAsso.ClientEnd);
				}
				else if (PropIsSubTaggedValue(sPropertyName, "Supplier", eAsso))
				{
					result = GetSubTaggedValue(sPropertyName, "Supplier", eAsso.SupplierEnd);
				}
				else
				{
					result = GetTaggedValue(sPropertyName, eAsso);
				}
				return result;
			}
			
			switch(sPropertyName)
			{
				// "$name" and "@label" both return the association's own name.
				case "$name": result = eAsso.Name; break; 
				case "@clientRole":
				case "Client":
					if (eAsso == null)
						break;
					result = eAsso.ClientEnd.Name;
					break;;
				// The navigability flags come back through bool.ToString as "True" or "False",
				// which is the exact text SetValue compares against.
				case "SupplierNavigable": return eAsso.SupplierEnd.Navigable.ToString();
				case "ClientNavigable": return eAsso.ClientEnd.Navigable.ToString();
				case "@supplierRole": 
				case "Supplier":
					if (eAsso == null)
						break;
					result = eAsso.SupplierEnd.Name;
					break;;
				case "@associationAsClass": 
					if (eAsso.LinkClass == null)
						break;
					result = eAsso.LinkClass.Name; break;
				case "@label": result = eAsso.Name; break; 
				case "@clientCardinality": 
					if (eAsso == null)
						break;
					result = eAsso.ClientEnd.Multiplicity;
					break;;
				case "@clientStereotype": 
					if (eAsso == null)
						break;
					result = eAsso.ClientEnd.Stereotype;
					break;;
				case "@clientVisibility": 
					if (eAsso == null)
						break;
					result = eAsso.ClientEnd.Visibility;
					break;;
				case "ClientLinkType": 
					if (eAsso == null)
						break;
					// The end's aggregation kind is converted to a link-type string by
					// EcoHelperImpl; SetValue applies the inverse conversion.
					result = EcoHelperImpl.AggregationKindToLinkType(eAsso.ClientEnd.Aggregation);
					break;
				case "@supplierCardinality":
					if (eAsso == null)
						break;
					result = eAsso.SupplierEnd.Multiplicity;
					break;;
				case "@supplierStereotype": 
					if (eAsso == null)
						break;
					result = eAsso.SupplierEnd.Stereotype;
					break;;
				case "@supplierVisibility": 
					if (eAsso == null)
						break;
					result = eAsso.SupplierEnd.Visibility;
					break;;
				case "@link":
				case "SupplierLinkType":
					if (eAsso == null)
						break;
					result = EcoHelperImpl.AggregationKindToLinkType(eAsso.SupplierEnd.Aggregation);
					break;
				case "@stereotype":
					if (eAsso == null)
						break;
					result = eAsso.Stereotype;
					break;;
				default: break;
			}
			
			return result;
		}
		
		protected override bool CanSetValue(Element objElement, string sPropertyName, string sPropValue) 
		{
			bool bSet = true;
			
			string str = sPropValue.Trim();
			int nLen = str.Length;
			  
			EcoAssociation eAsso = EcoUtil.FindCodeElement(objElement) as EcoAssociation;
			
			if (PropIsTaggedValue(sPropertyName, eAsso))
				return true;
			
			switch(sPropertyName)
			{
			    case "$name":
				    bSet = eAsso.CanSetName(str); 
					break;
				case "@clientRole":
				case "Client":
					bSet = eAsso.ClientEnd.CanSetName(str);
					break;
				case "@supplierRole":
				case "Supplier":
					bSet = eAsso.SupplierEnd.CanSetName(str);
					break;
				// An empty value means detaching the link class and is allowed. Otherwise the
				// class must be found by name within the association's owner and must not already
				// belong to an association.
				case "@associationAsClass":
					if (nLen == 0)
						bSet = true;
					else
					{
						EcoClass linkClass = eAsso.Model.FindClassByName(str, eAsso.Owner);
						bSet = linkClass != null && linkClass.Association == null;
					}
					break;
				case "@link":
				case "@clientCardinality":
				case "@supplierCardinality":
				case "@clientVisibility":
				case "@supplierVisibility":
				    // Whitespace-only input trims to length zero and is rejected, e.g. "  " for
				    // "@clientCardinality".
				    bSet = nLen > 0; break;
				case "@clientStereotype":
				case "@supplierStereotype":
				case "@stereotype":
				    bSet = true; break;
				default: break;
			}
			
			return bSet;
		}
		
		/// <summary>
		/// Applies the trimmed value and returns a PropertyAdapter built from the untrimmed input.
		/// It returns null when the element has no association or the name is not handled.
		/// </summary>
		protected override Property SetValue(Element objElement, string sPropName, string sPropValue) 
		{
			bool bResult = false;
			string str = sPropValue.Trim();
			
			Entity entity = objElement as Entity;
			
			EcoAssociation eAsso = EcoUtil.FindCodeElement(objElement) as EcoAssociation;
			if (entity == null || eAsso == null)
				return null;
			
			//clear property for string memorizing
			ClearProperties(eAsso.SupplierEnd);
			// Both ends are cleared on every call, tagged or not, before any value is applied.
			ClearProperties(eAsso.ClientEnd);
			
			if (PropIsTaggedValue(sPropName, eAsso))
			{
				if (PropIsSubTaggedValue(sPropName, "Client", eAsso))
				{
					HandleSubTaggedValue(sPropName, str, "Client", eAsso.ClientEnd);
				}
				else if (PropIsSubTaggedValue(sPropName, "Supplier", eAsso))
				{
					HandleSubTaggedValue(sPropName, str, "Supplier", eAsso.SupplierEnd);
				}
				else
				{
					HandleTaggedValue(sPropName, str, eAsso);
				}
				return new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(sPropName, sPropValue, objElement);
			}
			
			switch(sPropName)
			{
				case "$name": 
				// Nothing changes when the new name equals the current one, though the call still
				// succeeds.
				if (eAsso.Name != str)
				{
				    // The link class is detached while its model element is renamed to the same
				    // text, then reattached, so the association and its link class end up with
				    // matching names.
				    if (eAsso.LinkClass != null)
					{
					    Element linkClassElement = EcoUtil.FindModelElement(eAsso.LinkClass);
					    EcoClass linkClass = eAsso.LinkClass;
					    eAsso.LinkClass = null;
					    linkClassElement.setPropertyValue("$name", str);
					    eAsso.LinkClass = linkClass;
					}
					eAsso.Name = str;
				}
					bResult = true; break;
				case "@clientRole":
				case "Client": 
					if (eAsso != null)
					{
					    eAsso.ClientEnd.Name = str;
					}
						bResult = true; 
						break;
				// bool.TrueString.Equals is case-sensitive: "True" sets the flag, while "true" or
				// any other text clears it.
				case "SupplierNavigable": eAsso.SupplierEnd.Navigable = bool.TrueString.Equals(str); bResult = true; break;
				case "ClientNavigable": eAsso.ClientEnd.Navigable = bool.TrueString.Equals(str); bResult = true; break;
				case "@supplierRole": 
				case "Supplier":
					if (eAsso != null)
					{
					    eAsso.SupplierEnd.Name = str;
					}
						bResult = true; 
						break;
				case "@associationAsClass":
					// Empty input detaches the link class. A named class is attached only when it
					// exists in the owner and is neither end's class; otherwise the link class
					// stays as it was, yet the call still returns a property.
					if (str == null || str == "")
					    eAsso.LinkClass = null;
					else
					{
						EcoClass linkClass = eAsso.Model.FindClassByName(str, eAsso.Owner);
						if (linkClass != null && eAsso.ClientEnd.Class != linkClass && eAsso.SupplierEnd.Class != linkClass)
						{
						     eAsso.LinkClass = linkClass;
						}
					}
					bResult = true; 
					break;
				case "@label": eAsso.Name = str; bResult = true; break;
				case "@clientCardinality": 
					if (eAsso != null)
					{
					    eAsso.ClientEnd.Multiplicity = str;
					}
						bResult = true; 
						break;
				case "@supplierCardinality": 
					if (eAsso != null)
					{
					    eAsso.SupplierEnd.Multiplicity = str;
					}
						bResult = true;
						break;
				case "@clientStereotype": 
					if (eAsso != null)
					{
					    eAsso.ClientEnd.Stereotype = str;
					}
						bResult = true; 
						break;
				case "@supplierStereotype": 
					if (eAsso != null)
					{
					    eAsso.SupplierEnd.Stereotype = str;
					}
						bResult = true; 
						break;
				case "@clientVisibility": 
					if (eAsso != null)
					{
					    eAsso.ClientEnd.Visibility = str;
					}
						bResult = true; 
						break;
				case "@supplierVisibility": 
					if (eAsso != null)
					{
					    eAsso.SupplierEnd.Visibility = str;
					}
						bResult = true; 
						break;
				case "ClientLinkType": 
					if (eAsso != null)
					{
					    eAsso.ClientEnd.Aggregation = EcoHelperImpl.LinkTypeToAggregationKind(str);
					}
						bResult = true; 
						break;
				case "@link":
				case "SupplierLinkType":
					if (eAsso != null)
					{
						eAsso.SupplierEnd.Aggregation = EcoHelperImpl.LinkTypeToAggregationKind(str);
					}
						bResult = true; 
						break;
				case "@stereotype":
					eAsso.Stereotype = str;
					bResult = true;
					break;
				default: break;
			}
			
			// Only names absent from the switch leave bResult false and yield null.
			if(!bResult) 
				return null;
			
			return new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(sPropName, sPropValue, objElement);
		}
	}
}
