/*
 * Reads and writes the named properties of an association end for the property framework. Each
 * call first resolves the element to its code-level association end, and the getter and setter
 * give up with an empty string or null when that fails. Names with the tagged-value prefix go to
 * the base-class tagged-value helpers before the fixed switch of names is consulted. Setters clear
 * the owning association's property cache before changing anything.
 */
using System;

using Elrevia.Together.Model3;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.Util;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.EcoPerformers.Basics;

namespace Elrevia.Together.EcoPerformers
{
	public class AssociationEndPropertyPerformer : SciPropertyPerformer
	{
		public AssociationEndPropertyPerformer()
		{
		}

		#region Overridden methode

		protected override String GetValue(Element objElement, String sPropertyName)
		{
			String result = "";
			Entity entity = objElement as Entity;
			EcoAssociationEnd ecoA = Elrevia.Together.EcoPerformers.Basics.EcoUtil.FindCodeElement(objElement) as EcoAssociationEnd;
			if(entity == null || ecoA == null)
				return result;

			// Tagged-value names win over the switch, e.g. "[TV]Foo" reads tag "Foo"; unknown
			// names fall through to the empty string.
			if(PropIsTaggedValue(sPropertyName, ecoA))
			{
				result = GetTaggedValue(sPropertyName, ecoA);
				return result;
			}
			switch (sPropertyName)
			{
				case "$name":
					result=ecoA.Name;
					break;
				case "Alias":
					result = ecoA.TaggedValues.GetTaggedValue("Ts.Alias");
					break;
				case "@stereotype":
					result=ecoA.Stereotype;
					break;
				case "@clientCardinality":
					result=ecoA.Multiplicity;
					break;
				case "Visibility":
					result=ecoA.Visibility;
					break;
				case "Navigable":
					result=ecoA.Navigable.ToString();
					break;
				case "@link":
					result=EcoHelperImpl.AggregationKindToLinkType(ecoA.Aggregation);
					break;
				default:
				    break;
			}
			return result;
		}

		protected override bool CanSetValue(Element objElement, string sPropertyName, String sPropValue)
		{
			bool result = true;
			// Trim throws on a null value, so callers must pass a string; "  " trims to length 0.
			String value = sPropValue.Trim();
			int length = value.Length;
			EcoAssociationEnd ecoA = Elrevia.Together.EcoPerformers.Basics.EcoUtil.FindCodeElement(objElement) as EcoAssociationEnd;
			// Tagged values and any name outside the switch are accepted, and so is $name when no
			// association end is found.
			if(PropIsTaggedValue(sPropertyName, ecoA))
				return true;

			switch (sPropertyName)
			{
				case "$name":
					if(ecoA != null)
						result=ecoA.CanSetName( value);
					break;
				case "Visibility":
					result = length > 0;
					break;
				case "@stereotype":
					result = true;
					break;
				case "@clientCardinality":
					result = length > 0;
					break;
				default:
					break;
			}
			return result;
		}

		protected override Property SetValue(Element objElement, string sPropName, string sPropValue)
		{
			bool success = false;
			String value = sPropValue.Trim();
			Entity entity = objElement as Entity;
			EcoAssociationEnd ecoA = Elrevia.Together.EcoPerformers.Basics.EcoUtil.FindCodeElement(objElement) as EcoAssociationEnd;
			if(entity == null || ecoA == null)
				return null;

			// Drops the cached property values of the association's model element so later reads
			// see the change; this runs even when the name turns out to be unknown.
			ClearProperties(ecoA.Association);
			if(PropIsTaggedValue(sPropName, ecoA))
			{
				HandleTaggedValue(sPropName, sPropValue, ecoA);
				// The untrimmed value is stored and echoed here, unlike the switch cases below.
				return new PropertyAdapter(sPropName, sPropValue, objElement);
			}
			switch (sPropName)
			{
				case "Visibility":
					ecoA.Visibility=value;
					success=true;
					break;
				case "$name":
					ecoA.Name=value;
					success=true;
					break;
				case "@clientCardinality":
					ecoA.Multiplicity=value;
					success=true;
					break;
				case "Alias":
					ecoA.TaggedValues.SetTaggedValue("Ts.Alias", value);
					success = true;
					break;
				case "@stereotype":
					ecoA.Stereotype=value;
					success=true;
					break;
				case "Navigable":
					// Only the exact text "True" sets navigable; "true" or "yes" clears it, since
					// string Equals is case-sensitive.
					ecoA.Navigable = bool.TrueString.Equals(value);
					success = true;
					break;
				case "@link":
					ecoA.Aggregation=EcoHelperImpl.LinkTypeToAggregationKind(value);
					success=true;
					break;
				default:
					break;
			}
			if(!success)
				return null;
			return new PropertyAdapter(sPropName, sPropValue, objElement);
		}
		#endregion
	}
}
