using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.EcoSourceModel;

using ECO = Elrevia.Together.EcoPerformers.EcoHelperImpl;

namespace Elrevia.Together.EcoPerformers.Basics
{
	/// <summary>
	/// Utility class
	/// </summary>
	public class EcoUtil 
	{

		#region Utilities for SCI

		/// <summary>
		/// Look for the CMElement mapped property in a property map
		/// </summary>
		/// <param name="sId">Property Name</param>
		/// <param name="template">Property Map</param>
		/// <returns>The binded CMElement</returns>
		public static EcoElement FindCMElementByTemplateID(String sId,Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap template)
		{
			EcoElement pCMElement = null;
			int clazzId = -1;
			// Null, empty, non-numeric or out-of-range text leaves clazzId at -1: the null and
			// empty checks guard int.Parse, and its format or overflow exceptions are swallowed.
			try
			{
				if (template != null)
				{
					string str = template.getPropertyValue(sId);
					if (str != null && str != "")
					{
						clazzId = int.Parse(str);
					}
				}
			}
			catch {}

			// A stored value of "-1" is therefore treated the same as no value.
			if (clazzId != -1)
			{
				pCMElement = FindCodeElement(ModelAccess.getInstance().findElement(clazzId));
			}
			return pCMElement;
		}

		/// <summary>
		/// Returns the SCI element of a Together Element
		/// </summary>
		/// <param name="objElement">Element for which we want the SCI element</param>
		/// <returns>SCI Element counterpart, else null</returns>
		public static EcoElement FindCodeElement(Elrevia.Together.OpenAPI3.Model.Elements.Element objElement)
		{
			return ECO.FindEcoElement(objElement);
		}

		/// <summary>
		/// Returns a Together element of a SCI element
		/// </summary>
		/// <param name="objCMElement">Element for which we want the Together element</param>
		/// <returns>Element counterpart, else null</returns>
		public static Elrevia.Together.OpenAPI3.Model.Elements.Element FindModelElement(EcoElement objCMElement)
		{
			return ECO.FindModelElement(objCMElement);
		}
		#endregion

		/// <summary>
		///  Creates a unique name out of an eco object.
		/// </summary>
		/// <param name="ecoObject">The eco object.</param>
		/// <returns>returns a descriptor that cand be used to create a UIN.</returns>
		public static UniqueNameDescriptor CreateUNDescriptor(EcoObject ecoObject)
		{
			// The first matching type wins; any other type, or null, yields a null descriptor.
			UniqueNameDescriptor pUniqueNameDescriptor=null;

			if(ecoObject is EcoPackage)
			{
				EcoPackage ecoPackage = ecoObject as EcoPackage;
				// Packages use the package constructor, which fixes the metaclass to "EcoPackage"
				// and makes the package the identity object.
				pUniqueNameDescriptor = new EcoUinDescriptorAdapter(ecoPackage);	
			}
			else if(ecoObject is EcoClass)
			{
				EcoClass cls=ecoObject as EcoClass;
				pUniqueNameDescriptor = new EcoUinDescriptorAdapter("EcoClass",cls.Name,cls);	
			}
			else if(ecoObject is EcoAttribute)
			{
				EcoAttribute attr=ecoObject as EcoAttribute;
				pUniqueNameDescriptor = new EcoUinDescriptorAdapter("EcoAttribute",attr.Name,attr);	
			}
			else if(ecoObject is EcoGeneralization)
			{
				EcoGeneralization gen = ecoObject as EcoGeneralization;
				// The descriptor name joins both ends with an underscore, e.g. superclass "A" and
				// subclass "B" give "A_B"; both ends must be set.
				pUniqueNameDescriptor = new EcoUinDescriptorAdapter("EcoGeneralization Link",gen.SuperClass.Name + @"_" + gen.SubClass.Name,gen);	
			}
			else if(ecoObject is EcoAssociationEnd)
			{
				EcoAssociationEnd end = ecoObject as EcoAssociationEnd;
				pUniqueNameDescriptor = new EcoUinDescriptorAdapter("EcoAssociationEnd",end.Name,end);	
			}
			else if(ecoObject is EcoAssociation)
			{
				EcoAssociation association=ecoObject as EcoAssociation;
				pUniqueNameDescriptor = new EcoUinDescriptorAdapter("EcoAssociation Link",association.Name,association);	
			}
			else if(ecoObject is EcoOperation)
			{
				EcoOperation operation=ecoObject as EcoOperation;
				pUniqueNameDescriptor = new EcoUinDescriptorAdapter("EcoOperation",operation.Name,operation);	
			}
			return pUniqueNameDescriptor;
		}
	}
}
