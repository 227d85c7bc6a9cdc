using System;
using System.Collections;
using System.Windows.Forms;

using BraraNia.NPersist.Framework;
using BraraNia.NPersist.Framework.Mapping;
using Eco.ModelLayer;
using Eco.ModelLayer.Bds;

namespace BraraNia.ObjectMapper.EcoGui
{
	/// <summary>
	/// The wizard and the model of the project it wraps the database for: when Finish closes the
	/// wizard, the classes it made join the model as the package PackageName, with their
	/// attributes and the associations of their references.
	/// </summary>
	public partial class WrapDbWizardForm
	{
		private IModel m_Model;

		/// <summary>
		/// The model the wizard's classes are added to when it finishes; null adds them nowhere.
		/// </summary>
		public void SetModel(IModel model)
		{
			if (m_Model == null && model != null)
			{
				Closed += new EventHandler(WrapDbWizardForm_Closed);
			}
			m_Model = model;
		}

		private void WrapDbWizardForm_Closed(object sender, EventArgs e)
		{
			if (DialogResult == DialogResult.OK && m_Model != null && m_Model.Space != null && m_DomainMap != null)
			{
				AddToModel(m_Model, m_DomainMap, PackageName);
			}
		}

		/// <summary>
		/// A package of the name with a class for each class map of the domain: an attribute for each
		/// of its own value properties, typed by the model's type dictionary where it knows the CLR
		/// type, and an association for each many-to-one reference, named after the reference and
		/// its inverse.
		/// </summary>
		private static Package AddToModel(IModel model, IDomainMap domainMap, string packageName)
		{
			EcoModelLayerSpace space = model.Space;
			Package package = new Package(space);
			package.Name = packageName;
			Hashtable classes = new Hashtable();
			foreach (IClassMap classMap in domainMap.ClassMaps)
			{
				Class modelClass = new Class(space);
				modelClass.Name = classMap.Name;
				modelClass.Package_ = package;
				classes[classMap.Name] = modelClass;
			}
			foreach (IClassMap classMap in domainMap.ClassMaps)
			{
				Class modelClass = (Class)classes[classMap.Name];
				foreach (IPropertyMap propertyMap in classMap.GetNonInheritedPropertyMaps())
				{
					if (propertyMap.ReferenceType == ReferenceTypeEnum.None)
					{
						global::Eco.ModelLayer.Attribute attribute = new global::Eco.ModelLayer.Attribute(space);
						attribute.Name = propertyMap.Name;
						attribute.AttributeType = TypeName(model.Dictionary, propertyMap.DataType);
						attribute.Owner = modelClass;
					}
					else if (propertyMap.ReferenceType == ReferenceTypeEnum.ManyToOne)
					{
						Class target = (Class)classes[propertyMap.DataType];
						if (target == null)
							continue;
						Association association = new Association(space);
						association.Package_ = package;
						AssociationEnd one = new AssociationEnd(space);
						one.Name = propertyMap.Name;
						one.Association = association;
						one.Participant = target;
						one.Multiplicity = "0..1";
						one.IsNavigable = true;
						AssociationEnd many = new AssociationEnd(space);
						many.Name = propertyMap.Inverse != null && propertyMap.Inverse.Length > 0 ? propertyMap.Inverse : classMap.Name;
						many.Association = association;
						many.Participant = modelClass;
						many.Multiplicity = "0..*";
						many.IsNavigable = propertyMap.Inverse != null && propertyMap.Inverse.Length > 0;
					}
				}
			}
			return package;
		}

		/// <summary>The dictionary's common name of the CLR type; the type's own name when the dictionary does not know it.</summary>
		private static string TypeName(TypeDictionary dictionary, string dataType)
		{
			TypeDictionaryEntry entry = dictionary == null ? null : dictionary.GetType(dataType);
			return entry != null ? entry.CommonName : dataType;
		}
	}
}
