/*
 * Supplies inspector properties for the client and supplier ends of an ECO association, and for
 * their tagged values. Each factory is built once with a language or sub-name, uses it to form its
 * property id and look up localized labels, and passes it on to every property it creates. The two
 * end properties act as groups: their children are rebuilt on each GetChildProperties call from
 * one-off PropertyFactory instances bound to the same model element. The children cover
 * aggregation, multiplicity, role, stereotype and visibility, plus navigability on the client end
 * only.
 */
using System.Text;

using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.EcoDiagram.Properties
{
	//Clients Data Factory
    public class AssociationEnd1PropertyFactory : PropertyFactory
    {
        /// <summary>
        /// Language key from the constructor, forwarded unchanged to each AssociationEnd1Property
        /// this factory creates.
        /// </summary>
        private string m_language;

        /// <summary>
        /// Static because it is called inside the base constructor's argument list, where instance
        /// members cannot be used; the text comes from the caller's resource provider.
        /// </summary>
        private static string GetDisplayName()
        {
            IResProvider resourceProvider = ResourcesAccess.ResManager.CallerResourceProvider();
            return resourceProvider.GetString("$property.eco.AssociationEnd2.DisplayName");
        }

        private static string GetDescription()
        {
			IResProvider resourceProvider = ResourcesAccess.ResManager.CallerResourceProvider();
			return resourceProvider.GetString("$property.eco.AssociationEnd2.Description");
        }

        public AssociationEnd1PropertyFactory(string language) 
			: base("property.Eco.AssociationEnd1"+language, "@clientRole", null, "property.category.associationends", GetDisplayName(), GetDescription()) 
        {
            m_language = language;
        }

        /// <summary>
        /// Each call returns a new property for the given element; the factory holds no per-element
        /// state.
        /// </summary>
        public override IProperty CreateProperty(Element element)
        {
            return new AssociationEnd1Property(this, element, PropertyName, m_language);
        }
    }

	/// <summary>
	/// Group property for the client end, created with the factory's property name and carrying the
	/// language used to pick the visibility editor.
	/// </summary>
	class AssociationEnd1Property : InspectorProperty
	{
        private string m_language;

        public AssociationEnd1Property(IPropertyDescriptor descriptor, Element element, string propertyName, string language)
            : base(descriptor, element, propertyName)
        {
            m_language = language;
        }

		/// <summary>
		/// Builds a fresh array on every call; nothing is cached, so each child reflects the
		/// current ModelElement.
		/// </summary>
		public override IProperty[] GetChildProperties()
		{
			IResProvider resourceProvider = ResourcesAccess.ResManager.CallerResourceProvider();

			// Six children, each made by a temporary factory whose CreateProperty binds it to this
			// ModelElement. The visibility editor depends on m_language: exactly "csharp" selects
			// "$editor.visibility", and any other value, null included, selects
			// "$editor.visibility.delphi.net". The role child uses the constructor overload that
			// takes no editor argument.
			IProperty[] properties = new IProperty[]
			{
				new PropertyFactory("property.Eco.Aggregation1", 
				                    "ClientLinkType",
				                    "[ECO]editor.Aggregation",
				                    "property.category.associationends",
                                    resourceProvider.GetString("$property.eco.Aggregation.name"),
				                    resourceProvider.GetString("$property.eco.Aggregation.description")).CreateProperty(ModelElement),
				new PropertyFactory("property.Eco.Multiplicity1",
								    "@clientCardinality",
								    "[ECO]editor.Multiplicity",
								    "property.category.associationends",
                                    resourceProvider.GetString("$property.eco.Multiplicity.name"),
                                    resourceProvider.GetString("$property.eco.Multiplicity.description")).CreateProperty(ModelElement),
				new PropertyFactory("CLIENT_ROLE1", 
				                    "@clientRole", 
				                    "property.category.associationends",
                                    resourceProvider.GetString("$property.eco.ClientRole.name"),
                                    resourceProvider.GetString("$property.eco.ClientRole.description")).CreateProperty(ModelElement),
				new PropertyFactory("CLIENT_STEREOTYPE1",
					                "@clientStereotype",
					                "$editor.class.stereotype",
				                    "property.category.associationends",
                                    resourceProvider.GetString("$property.eco.Stereotype.name"),
                                    resourceProvider.GetString("$property.eco.Stereotype.description")).CreateProperty(ModelElement),
				new PropertyFactory("CLIENT_VISIBILITY1",
							        "@clientVisibility", 
							        m_language == "csharp" ? "$editor.visibility" : "$editor.visibility.delphi.net",
			                        "property.category.associationends",
                                    resourceProvider.GetString("$property.eco.Visibility.name"),
                                    resourceProvider.GetString("$property.eco.Visibility.description")).CreateProperty(ModelElement),
				new PropertyFactory("SUPPLIER_NAVIGABLE1",
								    "ClientNavigable",
								    "$editor.boolean",
			                        "property.category.associationends",
                                    resourceProvider.GetString("$property.eco.Navigable.name"),
                                    resourceProvider.GetString("$property.eco.Navigable.description")).CreateProperty(ModelElement)
			};
			return properties;
		}
	}

	//Suppliers Data Factory
    public class AssociationEnd2PropertyFactory : PropertyFactory
    {
        /// <summary>
        /// Language key stored for the supplier-side property and used the same way as on the
        /// client side.
        /// </summary>
        private string m_language;

        /// <summary>
        /// Static for the same reason as on the client factory: it runs inside the base constructor
        /// call.
        /// </summary>
        private static string GetDisplayName()
        {
            IResProvider resourceProvider = ResourcesAccess.ResManager.CallerResourceProvider();
            return resourceProvider.GetString("$property.eco.AssociationEnd1.DisplayName");
        }

        private static string GetDescription()
        {
 			IResProvider resourceProvider = ResourcesAccess.ResManager.CallerResourceProvider();
			return resourceProvider.GetString("$property.eco.AssociationEnd1.Description");
       }

        public AssociationEnd2PropertyFactory(string language) 
			: base("property.Eco.AssociationEnd2"+language, "@supplierRole", null, "property.category.associationends", GetDisplayName(), GetDescription()) 
        {
            m_language = language;
        }

        /// <summary>
        /// Returns a new supplier-end property each time, carrying the stored language.
        /// </summary>
        public override IProperty CreateProperty(Element element)
        {
            return new AssociationEnd2Property(this, element, PropertyName, m_language);
        }
    }

	/// <summary>
	/// Supplier-end counterpart of AssociationEnd1Property; its children read supplier-prefixed
	/// model properties.
	/// </summary>
	class AssociationEnd2Property : InspectorProperty
	{
        private string m_language;

		public AssociationEnd2Property(IPropertyDescriptor descriptor, Element element, string propertyName, string language)
			: base(descriptor, element, propertyName)
        {
            m_language = language;
        }

		/// <summary>
		/// Built like the client end but yields five children, since there is no navigability entry
		/// here.
		/// </summary>
		public override IProperty[] GetChildProperties()
		{
			IResProvider resourceProvider = ResourcesAccess.ResManager.CallerResourceProvider();

			// The visibility editor is chosen from m_language exactly as on the client end:
			// "csharp" or the Delphi.NET editor.
			IProperty[] properties = new IProperty[]
                {
                    new PropertyFactory("property.Eco.Aggregation2", 
                                        "SupplierLinkType",
                                        "[ECO]editor.Aggregation",
                                        "property.category.associationends",
                                        resourceProvider.GetString("$property.eco.Aggregation.name"),
                                        resourceProvider.GetString("$property.eco.Aggregation.description")).CreateProperty(ModelElement),
                    new PropertyFactory("property.Eco.Multiplicity2",
                                        "@supplierCardinality",
                                        "[ECO]editor.Multiplicity",
                                        "property.category.associationends",
                                        resourceProvider.GetString("$property.eco.Multiplicity.name"),
                                        resourceProvider.GetString("$property.eco.Multiplicity.description")).CreateProperty(ModelElement),
                    new PropertyFactory("SUPPLIER_ROLE2", 
                                        "@supplierRole", 
                                        "property.category.associationends",
                                        resourceProvider.GetString("$property.eco.ClientRole.name"),
                                        resourceProvider.GetString("$property.eco.ClientRole.description")).CreateProperty(ModelElement),
                    new PropertyFactory("SUPPLIER_STEREOTYPE2",
                                        "@supplierStereotype",
                                        "$editor.class.stereotype",
                                        "property.category.associationends",
                                        resourceProvider.GetString("$property.eco.Stereotype.name"),
                                        resourceProvider.GetString("$property.eco.Stereotype.description")).CreateProperty(ModelElement),
                    new PropertyFactory("SUPPLIER_VISIBILITY2",
                                        "@supplierVisibility", 
                                        m_language == "csharp" ? "$editor.visibility" : "$editor.visibility.delphi.net",
                                        "property.category.associationends",
                                        resourceProvider.GetString("$property.eco.Visibility.name"),
                                        resourceProvider.GetString("$property.eco.Visibility.description")).CreateProperty(ModelElement)
                };
			return properties;
		}
	}

	//Taggged values
	public class AssociationEndTaggedValuesPropertyFactory : PropertyFactory
	{
		/// <summary>
		/// Sub-name stored only so it can be handed to the created property; the constructor has
		/// already used it for the id and resource keys.
		/// </summary>
		private string m_subname;

        /// <summary>
        /// Sub-name "1" gives the resource key "$property.eco.AssociationEnd1.DisplayName".
        /// </summary>
        private static string GetDisplayName(string subname)
        {
            IResProvider resourceProvider = ResourcesAccess.ResManager.CallerResourceProvider();
			return resourceProvider.GetString("$property.eco.AssociationEnd"+subname+".DisplayName");
        }

        private static string GetDescription(string subname)
        {
 			IResProvider resourceProvider = ResourcesAccess.ResManager.CallerResourceProvider();
			return resourceProvider.GetString("$property.eco.AssociationEnd"+subname+".Description");
        }

		/// <summary>
		/// Unlike the end factories, the caller supplies the model property name, and the entry is
		/// filed under the tagged-values category. Sub-name "2" gives the id
		/// "property.Eco.AssociationEnd2".
		/// </summary>
		public AssociationEndTaggedValuesPropertyFactory(string subname, string propertyName)
					 : base("property.Eco.AssociationEnd" + subname, propertyName, null, "property.category.taggedvalues",
                    GetDisplayName(subname), GetDescription(subname))
		{
			m_subname = subname;
        }

		/// <summary>
		/// The sub-name is passed as the first argument, ahead of the factory, element and property
		/// name.
		/// </summary>
		public override IProperty CreateProperty(Element element)
		{
			return new AssociationEndTaggedValuesProperty(m_subname, this, element, PropertyName);
		}
	}
}
