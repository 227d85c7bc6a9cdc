/*
 * Builds the inspector's tagged-value child properties for one end of an association. The
 * constructor turns a subname into a bracketed prefix. GetChildProperties puts that prefix in
 * front of every child's name and after every child's property id, so each end's tagged values
 * stay distinct on the same model element. Each child comes from a PropertyFactory in the
 * tagged-values category, with display texts looked up through the calling assembly's resources.
 * Five children name an editor id: DefaultRegionMode, DeleteAction and SaveAction use the
 * combo-box editors in ExternalPropertyEditors.cs, and FormerNames uses the collection editor that
 * EcoExternalEditorCustomizer attaches to "[ECO]editor.NameBodyCollection".
 */
using Elrevia.Together.OpenAPI3.ModelExtension;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Preferences;
using Elrevia.Together.OpenAPI3.Model.Elements.Collections;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Projects.Extensibility;
using Elrevia.Together.OpenAPI3.Dependencies;
using Elrevia.Together.OpenAPI3.Exceptions;

using Elrevia.Together.OpenAPI3.Projects;

namespace Elrevia.Together.EcoDiagram.Properties {
	internal class AssociationEndTaggedValuesProperty: Elrevia.Together.OpenAPI3.Inspector.Basics.InspectorProperty  {	           	    
		
		/// <summary>
		/// Built once per instance and reused for all eight children, as a name prefix and as an id
		/// suffix.
		/// </summary>
		string _prefix;
	     public AssociationEndTaggedValuesProperty(string subname, Elrevia.Together.OpenAPI3.Inspector.IPropertyDescriptor descriptor, 
                         Elrevia.Together.OpenAPI3.Model.Elements.Element element, string propertyName)
                          : base(descriptor, element, propertyName)
        {
		    // Example: subname "End1" gives "[TV][End1]", so the first child is named
		    // "[TV][End1]Eco.ColumnName" with property id "property.Eco.ColumnName[TV][End1]". A
		    // null subname concatenates as empty, giving "[TV][]".
		    _prefix = "[TV][" + subname + "]";
		}

		      
        /// <summary>
        /// Builds a new array of new property objects on every call, all bound to ModelElement;
        /// nothing is cached between calls. ColumnName and DerivationOCL use the factory overload
        /// without an editor id, and Embed and Ordered use "$editor.boolean".
        /// </summary>
        public override Elrevia.Together.OpenAPI3.Inspector.IProperty[] GetChildProperties() 
        {
            // The display-name and description keys below are resolved through this provider, the
            // one for the calling assembly.
            Elrevia.Together.OpenAPI3.Resources.IResProvider resourceProvider = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider();
			// The length must equal the number of slots filled below: writing a ninth index throws
			// IndexOutOfRangeException, and an unfilled slot stays null in the returned array.
			Elrevia.Together.OpenAPI3.Inspector.IProperty[] ret = new Elrevia.Together.OpenAPI3.Inspector.IProperty[8];

            // T.V. "ColumnName"
            ret[0] = new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "property.Eco.ColumnName" + _prefix, // property name
                _prefix + "Eco.ColumnName", // name
                "property.category.taggedvalues", //category
                resourceProvider.GetString("$property.eco.ColumnName.name"),//display name
                resourceProvider.GetString("$property.eco.ColumnName.description")).CreateProperty
                    (ModelElement);

            // T.V. "DefaultRegionMode"
            ret[1] = new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "property.Eco.DefaultRegionMode" + _prefix, // property name
                _prefix + "Eco.DefaultRegionMode", // name
                "[ECO]editor.DefaultRegionMode", // property editor id
                "property.category.taggedvalues", //category

                resourceProvider.GetString("$property.eco.DefaultRegionMode.name"),//display name
                resourceProvider.GetString("$property.eco.DefaultRegionMode.description")).CreateProperty
                    (ModelElement);

            // T.V. "DeleteAction"
            ret[2] = new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "property.Eco.DeleteAction" + _prefix, // property name
                _prefix + "Eco.DeleteAction", // name
                "[ECO]editor.DeleteAction", // property editor id
                "property.category.taggedvalues", //category
                resourceProvider.GetString("$property.eco.DeleteAction.name"),//display name
                resourceProvider.GetString("$property.eco.DeleteAction.description")).CreateProperty
                    (ModelElement);

            // T.V. "DerivationOCL"
            ret[3] = new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "property.Eco.DerivationOCL" + _prefix, // property name
                _prefix + "Eco.DerivationOCL", // name
                "property.category.taggedvalues", //category
                resourceProvider.GetString("$property.eco.DerivationOCL.name"),//display name
                resourceProvider.GetString("$property.eco.DerivationOCL.description")).CreateProperty
                    (ModelElement);

            // T.V. "Embed"
            ret[4] = new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "property.Eco.Embed" + _prefix, // property name
                _prefix + "Eco.Embed", // name
                "$editor.boolean", // property editor id
                "property.category.taggedvalues", //category
                resourceProvider.GetString("$property.eco.Embed.name"),//display name
                resourceProvider.GetString("$property.eco.Embed.description")).CreateProperty
                    (ModelElement);

            // T.V. "FormerNames"
            ret[5] = new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "property.Eco.FormerNames" + _prefix, // property name
                _prefix + "Eco.FormerNames", // name
                "[ECO]editor.NameBodyCollection", // property editor id
                "property.category.taggedvalues", //category
                resourceProvider.GetString("$property.eco.FormerNames.name"),//display name
                resourceProvider.GetString("$property.eco.FormerNames.description")).CreateProperty
                    (ModelElement);

            // T.V. "Ordered"
            ret[6] = new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "property.Eco.Ordered" + _prefix, // property name
                _prefix + "Eco.Ordered", // name
                "$editor.boolean", // property editor id
                "property.category.taggedvalues", //category
                resourceProvider.GetString("$property.eco.Ordered.name"),//display name
                resourceProvider.GetString("$property.eco.Ordered.description")).CreateProperty
                    (ModelElement);

            // T.V. "SaveAction"
            ret[7] = new Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory(
                "property.Eco.SaveAction" + _prefix, // property name
                _prefix + "Eco.SaveAction", // name
                "[ECO]editor.SaveAction", // property editor id
                "property.category.taggedvalues", //category

                resourceProvider.GetString("$property.eco.SaveAction.name"),//display name
                resourceProvider.GetString("$property.eco.SaveAction.description")).CreateProperty
                    (ModelElement);

            // Children come back in a fixed order, alphabetical by tagged-value name from
            // ColumnName to SaveAction.
            return ret;
        }

      }
}
