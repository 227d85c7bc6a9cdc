using System;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.Model.General;

namespace Elrevia.Together.EcoPerformers.Basics
{


	/// <summary>
	///	Provides an adapter class to convert an <see cref="EcoObject"/> to an <see cref="UniqueNameDescriptor"/>
	///   so that an UIN can be computed out of it.
	/// </summary>
	public class EcoUinDescriptorAdapter:UniqueNameDescriptorAdapter
	{
		private string eLanguage;
		private EcoElement eObject = null;
		private EcoPackage eRootPackage = null;

		public EcoUinDescriptorAdapter(string metaclass, string name, EcoElement ecoElement):base(metaclass,name)
		{
			eObject = ecoElement;
		}
		public EcoUinDescriptorAdapter(EcoPackage ecoPackage):this("EcoPackage",ecoPackage.Name,ecoPackage)
		{
			this.eRootPackage = ecoPackage;
		}

		/// <summary>
		///	Returns the language of the object represented by the UniqueNameDescriptor
		/// </summary>
		/// <returns>the language</returns>
		public override string getLanguage()
		{
			// The language is cached after the first lookup; a null identity object returns null
			// without caching, so the lookup runs again next time.
			if(eLanguage == null)
			{
				EcoElement sciElement =(EcoElement)getIdentityObject();
				if(sciElement==null)return null;
					eLanguage = sciElement.GetSciElement().Language;
			}
			return eLanguage;
		}

		/// <summary>
		///	Returns an identity object that might be used when comparing descriptors. Shouldn't be used outside
		///   the framework. This should always be either an Element instance or an SciObject instance
		/// </summary>
		/// <returns>the root package if any, else the element</returns>
		public override object getIdentityObject()
		{
			if(eRootPackage==null)return eObject;
			else return eRootPackage;
		}
		public bool IsEqual(UniqueNameDescriptor otherDescriptor)
		{
			// Equality and the hash rest only on the wrapped element, so two adapters over the
			// same element are equal whatever metaclass or name was passed in.
			return ((otherDescriptor is EcoUinDescriptorAdapter) && eObject==((EcoUinDescriptorAdapter)otherDescriptor).eObject);
		}
		public override string getName()
		{
			return eObject.Name;
		}
		public override int GetHashCode()
		{
			return eObject.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			return (obj is EcoUinDescriptorAdapter) && IsEqual((UniqueNameDescriptor)obj);
		}

		public override string getUin()
		{
			// We inject a string in the UIN that will make it clear that this UIN is for a CMelement
			// package/class 
			String name =null;
			// With no qualified name the base class builds the UIN instead.
			if(eRootPackage==null)name = eObject.QualifiedName;
			else name = eRootPackage.QualifiedName;
			if(name!=null)
			{
				// Associations get an "Assoc:" marker and generalizations append the subclass
				// name, e.g. qualified name "P.G" with subclass "B" gives "ecosource:P.G:B".
				if (eObject is EcoAssociation)
				{
					return "ecosource:Assoc:"+name;
				} 				
				else if(eObject is EcoGeneralization)
				{
					return "ecosource:" + name + ":" + ((EcoGeneralization)eObject).SubClass.Name ;
				}
				else return "ecosource:"+name;
			}
			else return base.getUin();
		}

	}
}
