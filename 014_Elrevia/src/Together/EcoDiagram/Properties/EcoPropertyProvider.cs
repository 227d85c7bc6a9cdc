/*
 * Registers Eco-specific properties of diagram elements with the property extension framework. It
 * adds two categories, a set of custom property editors, and a property factory for each property.
 * For each element type, and in some cases each language, it adds the list of property ids shown.
 * Everything happens in the constructor in a fixed order. The factories name category and editor
 * ids, and the per-element lists name factory ids from the third step together with "$"-prefixed
 * ids not defined here. Display names and descriptions come from string resources, so only ids and
 * keys appear in code.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.EcoDiagram.Properties
{
    /// <summary>
    /// Holds no state of its own; all registration goes through the inherited Add methods.
    /// </summary>
    public class EcoPropertyProvider : Elrevia.Together.OpenAPI3.ModuleManager.Basics.PropertyExtensionProvider
    {
        /// <summary>
        /// Runs the four registration steps in this order. Each later step refers by id string to
        /// what the earlier ones added: factories to categories and editors, and property info to
        /// factories.
        /// </summary>
        public EcoPropertyProvider() 
        {
            AddCategories();
            AddPropertyEditors();
            ReloadPropertyFactories();
            ReloadPropertyInfo();
        }

        /// <summary>
        /// Category display text comes from the calling assembly's resources. The ids are what
        /// factories pass as their category argument.
        /// </summary>
        private void AddCategories() 
        {
            IResProvider res = ResourcesAccess.ResManager.CallerResourceProvider();
            
            // Category id used by every "[TV]"-keyed factory in this class.
            AddCategory(new Category("property.category.taggedvalues",
                                res.GetString("$category.taggedValues.name"), 
                                res.GetString("$category.taggedValues.description")));
            // No PropertyFactory built in this class names this category id.
            AddCategory(new Category("property.category.associationends",
                                res.GetString("$category.associationends.name"), 
                                res.GetString("$category.associationends.description")));
        }

        /// <summary>
        /// Adds one instance of each custom editor type. The factories refer to editors only by id
        /// strings such as "[ECO]editor.Multiplicity". "$editor.boolean" names an editor that is
        /// not added here.
        /// </summary>
        private void AddPropertyEditors()
        {
            AddPropertyEditor(new TableMappingEditor());
            AddPropertyEditor(new OptimisticLockingEditor());
            AddPropertyEditor(new PersistenceEditor());
            AddPropertyEditor(new NameBodyCollectionEditor());
            AddPropertyEditor(new NameCollectionEditor());
            AddPropertyEditor(new BodyCollectionEditor());
            AddPropertyEditor(new IntegerEditor());
            AddPropertyEditor(new MultiplicityEditor());
            AddPropertyEditor(new AggregationEditor());
            AddPropertyEditor(new DefaultRegionModeEditor());
            AddPropertyEditor(new DeleteActionEditor());
            AddPropertyEditor(new EcoClassChooserEditor());
            AddPropertyEditor(new SaveActionEditor());

            // The customizer goes to the shared PropertyCustomizerFactory instance rather than to
            // this provider, so this registration is not held by the provider object.
            Elrevia.Studio.Together.Property.Cusomizer.PropertyCustomizerFactory.Instance.AddEditorCustomizer(
                EcoExternalEditorCustomizer.Instance);
        }

        /// <summary>
        /// Each factory ties an id, which the property-info lists use, to a key on the element, an
        /// optional editor id, a category id and a localized name and description. The
        /// five-argument form leaves the editor unspecified.
        /// </summary>
        private void ReloadPropertyFactories() 
        {
            IResProvider res = ResourcesAccess.ResManager.CallerResourceProvider();

            // Keys of the form "[TV]Eco.X" pair with the tagged-values category, and the factory
            // id repeats the same name with a "property." prefix.
            AddPropertyFactory(new PropertyFactory("property.Eco.TableMapping",
                                            "[TV]Eco.TableMapping",
                                            "[ECO]editor.TableMapping",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.TableMapping.name"),
                                            res.GetString("$property.eco.TableMapping.description")));

            // No editor id is given, unlike TableMapping above; TableName is listed only for
            // EcoClass.
            AddPropertyFactory(new PropertyFactory("property.Eco.TableName",
                                            "[TV]Eco.TableName",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.TableName.name"),
                                            res.GetString("$property.eco.TableName.description")));

            // The resource keys shorten the name to DefStringRepresentation, so they do not match
            // the id; resource keys and factory ids are separate strings.
            AddPropertyFactory(new PropertyFactory("property.Eco.DefaultStringRepresentation",
                                            "[TV]Eco.DefaultStringRepresentation",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.DefStringRepresentation.name"),
                                            res.GetString("$property.eco.DefStringRepresentation.description")));

            // Uses the same "[ECO]editor.NameBodyCollection" editor id as property.Eco.Constraints
            // further down.
            AddPropertyFactory(new PropertyFactory("property.Eco.DerivationExpressions",
                                            "[TV]Eco.DerivationExpressions",
                                            "[ECO]editor.NameBodyCollection",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.DerivationExpressions.name"),
                                            res.GetString("$property.eco.DerivationExpressions.description")));

            // Uses the NameCollection editor id. FormerNames is listed for classes, attributes,
            // association links and association ends.
            AddPropertyFactory(new PropertyFactory("property.Eco.FormerNames",
                                            "[TV]Eco.FormerNames",
                                            "[ECO]editor.NameCollection",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.FormerNames.name"),
                                            res.GetString("$property.eco.FormerNames.description")));

            // Boolean properties use the "$editor.boolean" id rather than one of the editors added
            // above. The same is true of GenerateDefaultRegion, AllowNULL, DelayedFetch,
            // DerivedSettable, derived, Embed and Ordered.
            AddPropertyFactory(new PropertyFactory("property.Eco.Versioned",
                                            "[TV]Eco.Versioned",
                                            "$editor.boolean",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.Versioned.name"),
                                            res.GetString("$property.eco.Versioned.description")));

            // OptimisticLocking has its own editor id and is listed only for EcoClass.
            AddPropertyFactory(new PropertyFactory("property.Eco.OptimisticLocking",
                                            "[TV]Eco.OptimisticLocking",
                                            "[ECO]editor.OptimisticLocking",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.OptimisticLocking.name"),
                                            res.GetString("$property.eco.OptimisticLocking.description")));

            AddPropertyFactory(new PropertyFactory("property.Eco.GenerateDefaultRegion",
                                            "[TV]Eco.GenerateDefaultRegion",
                                            "$editor.boolean",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.GenerateDefaultRegion.name"),
                                            res.GetString("$property.eco.GenerateDefaultRegion.description")));

            // The key "[TV]persistence" drops the "Eco." part that the id keeps. Id and key are
            // separate strings, so renaming one does not rename the other.
            AddPropertyFactory(new PropertyFactory("property.Eco.persistence",
                                            "[TV]persistence",
                                            "[ECO]editor.persistence",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.persistence.name"),
                                            res.GetString("$property.eco.persistence.description")));

            // Listed only in the EcoPackage property list.
            AddPropertyFactory(new PropertyFactory("property.Eco.RegionDefinitions",
                                            "[TV]Eco.RegionDefinitions",
                                            "[ECO]editor.BodyCollection",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.RegionDefinitions.name"),
                                            res.GetString("$property.eco.RegionDefinitions.description")));

            // Length is the only property here given the "[ECO]editor.Integer" editor id.
            AddPropertyFactory(new PropertyFactory("property.Eco.Length",
                                            "[TV]Eco.Length",
                                            "[ECO]editor.Integer",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.Length.name"),
                                            res.GetString("$property.eco.Length.description")));

            AddPropertyFactory(new PropertyFactory("property.Eco.AllowNULL",
                                            "[TV]Eco.AllowNULL",
                                            "$editor.boolean",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.AllowNULL.name"),
                                            res.GetString("$property.eco.AllowNULL.description")));

            AddPropertyFactory(new PropertyFactory("property.Eco.DelayedFetch",
                                            "[TV]Eco.DelayedFetch",
                                            "$editor.boolean",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.DelayedFetch.name"),
                                            res.GetString("$property.eco.DelayedFetch.description")));

            // ColumnName, PMapper, DerivationOCL and DefaultDBValue all use the five-argument form
            // with no editor id.
            AddPropertyFactory(new PropertyFactory("property.Eco.ColumnName",
                                            "[TV]Eco.ColumnName",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.ColumnName.name"),
                                            res.GetString("$property.eco.ColumnName.description")));

            AddPropertyFactory(new PropertyFactory("property.Eco.PMapper",
                                            "[TV]Eco.PMapper",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.PMapper.name"),
                                            res.GetString("$property.eco.PMapper.description")));

            AddPropertyFactory(new PropertyFactory("property.Eco.DerivationOCL",
                                            "[TV]Eco.DerivationOCL",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.DerivationOCL.name"),
                                            res.GetString("$property.eco.DerivationOCL.description")));

            AddPropertyFactory(new PropertyFactory("property.Eco.DerivedSettable",
                                            "[TV]Eco.DerivedSettable",
                                            "$editor.boolean",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.DerivedSettable.name"),
                                            res.GetString("$property.eco.DerivedSettable.description")));

            AddPropertyFactory(new PropertyFactory("property.Eco.DefaultDBValue",
                                            "[TV]Eco.DefaultDBValue",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.DefaultDBValue.name"),
                                            res.GetString("$property.eco.DefaultDBValue.description")));

            // Like persistence, the key "[TV]derived" lacks the "Eco." part. This id is listed for
            // attributes and association links.
            AddPropertyFactory(new PropertyFactory("property.Eco.derived",
                                            "[TV]derived",
                                            "$editor.boolean",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.derived.name"),
                                            res.GetString("$property.eco.derived.description")));


            // Multiplicity, Aggregation, Constraints and AssociatedClass use keys starting with
            // "@" or "$" instead of "[TV]". They are placed in "$property.category.general" rather
            // than the tagged-values category.
            AddPropertyFactory(new PropertyFactory("property.Eco.Multiplicity",
                                            "@clientCardinality",
                                            "[ECO]editor.Multiplicity",
                                            "$property.category.general",
                                            res.GetString("$property.eco.Multiplicity.name"),
                                            res.GetString("$property.eco.Multiplicity.description")));

            // Aggregation is keyed on "@link"; like Multiplicity, it is listed only for
            // association ends.
            AddPropertyFactory(new PropertyFactory("property.Eco.Aggregation",
                                            "@link",
                                            "[ECO]editor.Aggregation",
                                            "$property.category.general",
                                            res.GetString("$property.eco.Aggregation.name"),
                                            res.GetString("$property.eco.Aggregation.description")));

            // DefaultRegionMode, DeleteAction and SaveAction each name an "[ECO]editor" id whose
            // suffix matches an editor type added in AddPropertyEditors.
            AddPropertyFactory(new PropertyFactory("property.Eco.DefaultRegionMode",
                                            "[TV]Eco.DefaultRegionMode",
                                            "[ECO]editor.DefaultRegionMode",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.DefaultRegionMode.name"),
                                            res.GetString("$property.eco.DefaultRegionMode.description")));

            AddPropertyFactory(new PropertyFactory("property.Eco.DeleteAction",
                                            "[TV]Eco.DeleteAction",
                                            "[ECO]editor.DeleteAction",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.DeleteAction.name"),
                                            res.GetString("$property.eco.DeleteAction.description")));

            // Embed and Ordered are boolean and listed only for association ends.
            AddPropertyFactory(new PropertyFactory("property.Eco.Embed",
                                            "[TV]Eco.Embed",
                                            "$editor.boolean",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.Embed.name"),
                                            res.GetString("$property.eco.Embed.description")));

            AddPropertyFactory(new PropertyFactory("property.Eco.Ordered",
                                            "[TV]Eco.Ordered",
                                            "$editor.boolean",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.Ordered.name"),
                                            res.GetString("$property.eco.Ordered.description")));

            // Constraints reuses the NameBodyCollection editor id but reads the "$constraint" key.
            // Of the lists in this class, only EcoClass includes it.
            AddPropertyFactory(new PropertyFactory("property.Eco.Constraints",
                                            "$constraint",
                                            "[ECO]editor.NameBodyCollection",
                                            "$property.category.general",
                                            res.GetString("$property.eco.Constraints.name"),
                                            res.GetString("$property.eco.Constraints.description")));

            // Listed for association links in both the C# and the Delphi list.
            AddPropertyFactory(new PropertyFactory("property.Eco.AssociatedClass",
                                            "@associationAsClass",
                                            "[ECO]editor.ClassEditor\t",
                                            "$property.category.general",
                                            res.GetString("$property.eco.associatedClass.name"),
                                            res.GetString("$property.eco.associatedClass.description")));


            // SaveAction is listed for attributes and association ends in both languages.
            AddPropertyFactory(new PropertyFactory("property.Eco.SaveAction",
                                            "[TV]Eco.SaveAction",
                                            "[ECO]editor.SaveAction",
                                            "property.category.taggedvalues",
                                            res.GetString("$property.eco.SaveAction.name"),
                                            res.GetString("$property.eco.SaveAction.description")));

            #region Diagram module

            // Params takes its display text from the diagram module's assembly resources rather
            // than the calling assembly, so its two resource keys are looked up in that assembly.
            IResProvider diagramRes = ResourcesAccess.ResManager.AssemblyResourceProvider(typeof(Elrevia.Together.DiagramClass.DiagramModule).Assembly);

            // Keyed "Params" with no prefix and no editor id; listed for operations in both
            // languages.
            AddPropertyFactory(new PropertyFactory("property.Eco.Params",
                                            "Params",                                            
                                            "$property.category.general",
                                            diagramRes.GetString("Property.Operation.Params.DisplayName"),
                                            diagramRes.GetString("Property.Operation.Params.Description")));
         
            // The suffixes "Client" and "Supplier" match the endings of the ids
            // property.Eco.AssociationEndClient and property.Eco.AssociationEndSupplier named in
            // InitEcoAssociationLink.
            AddPropertyFactory(new AssociationEndTaggedValuesPropertyFactory("Client", "Client"));
            AddPropertyFactory(new AssociationEndTaggedValuesPropertyFactory("Supplier", "Supplier"));
            // One factory per language and end. "csharp" and "delphi" match the endings of the
            // AssociationEnd1 and AssociationEnd2 ids in the two association-link lists.
            AddPropertyFactory(new AssociationEnd1PropertyFactory("csharp"));
            AddPropertyFactory(new AssociationEnd1PropertyFactory("delphi"));
            AddPropertyFactory(new AssociationEnd2PropertyFactory("csharp"));
            AddPropertyFactory(new AssociationEnd2PropertyFactory("delphi"));

            #endregion // Diagram module
        }

        /// <summary>
        /// Builds the per-element-type lists of property ids. Each Init method passes an array and
        /// an element type name, plus a language string where the C# and Delphi lists differ.
        /// </summary>
        private void ReloadPropertyInfo()
        {
            InitEcoClass();
            InitEcoAttribute();
            InitEcoOperation();
            InitEcoPackage();
            InitEcoGeneralizationLink();
            InitEcoAssociationLink();
            InitEcoAssociationEnd();
        }

        /// <summary>
        /// Ids with "$" are used here without being defined in this class, and the "property.Eco"
        /// ids are the factory ids registered above.
        /// </summary>
        private void InitEcoClass()
        {
            string[] categoriesGeneral = {"$property.abstract", 
                                          "$property.common.alias",
                                          "$property.class_stereotype",
                                          "$property.file",
                                          "$property.common.namespace",
                                          "$property.sealed",
                                          "$property.common.name",
                                          "$property.common.backgroundcolor",
                                          "$property.common.foregroundcolor",
                                          "$property.common.author",
                                          "$property.common.since",
                                          "$property.common.version",
                                          "property.Eco.TableMapping",
                                          "property.Eco.TableName",
                                          "property.Eco.DefaultStringRepresentation",
                                          "property.Eco.DerivationExpressions",
                                          "property.Eco.Versioned",
                                          "property.Eco.OptimisticLocking",
                                          "property.Eco.GenerateDefaultRegion",
                                          "property.Eco.persistence",
                                          "property.Eco.FormerNames",
                                          "property.Eco.Constraints"};            
            // Registered without a language argument, unlike attributes and operations.
            AddPropertyInfo(categoriesGeneral,"EcoClass");
        }

        /// <summary>
        /// The C# and Delphi arrays are identical except for the visibility id,
        /// "$property.visibility" versus "$property.visibility.delphi.net". An id added to only one
        /// array is registered only for that language.
        /// </summary>
        private void InitEcoAttribute()
        {
            string[] categoriesGeneral = {"$property.common.alias",
                                          "$property.initial",
                                          "$property.common.name",
                                          "$property.attribute_stereotype",
                                          "$property.type",
                                          "$property.visibility",
                                          "property.Eco.Length",
                                          "property.Eco.AllowNULL",
                                          "property.Eco.DelayedFetch",
                                          "property.Eco.ColumnName",
                                          "property.Eco.PMapper",
                                          "property.Eco.DerivationOCL",
                                          "property.Eco.DerivedSettable",
                                          "property.Eco.DefaultDBValue",
                                          "property.Eco.persistence",
                                          "property.Eco.derived",
                                          "property.Eco.FormerNames",
                                          "property.Eco.SaveAction"};
            string[] categoriesGeneralDelphi = {"$property.common.alias",
                                                "$property.initial",
                                                "$property.common.name",
                                                "$property.attribute_stereotype",
                                                "$property.type",
                                                "$property.visibility.delphi.net",
                                                "property.Eco.Length",
                                                "property.Eco.AllowNULL",
                                                "property.Eco.DelayedFetch",
                                                "property.Eco.ColumnName",
                                                "property.Eco.PMapper",
                                                "property.Eco.DerivationOCL",
                                                "property.Eco.DerivedSettable",
                                                "property.Eco.DefaultDBValue",
                                                "property.Eco.persistence",
                                                "property.Eco.derived",
                                                "property.Eco.FormerNames",
                                                "property.Eco.SaveAction"};
            
            // The same element type is registered twice, once with each language string.
            AddPropertyInfo(categoriesGeneral, "EcoAttribute", "csharp");
            AddPropertyInfo(categoriesGeneralDelphi, "EcoAttribute", "delphi");
        }

        /// <summary>
        /// As with attributes, only the visibility id differs between the two arrays;
        /// property.Eco.Params is the only Eco factory listed here.
        /// </summary>
        private void InitEcoOperation()
        {
            string[] categoriesGeneral = {"$property.abstract",
                                          "$property.common.alias",
                                          "$property.operation_stereotype",
                                          "$property.override",
                                          "property.Eco.Params",
                                          "$property.return_type",
                                          "$property.static",
                                          "$property.virtual",
                                          "$property.visibility",
                                          "$property.common.name"};
            string[] categoriesGeneralDelphi = {"$property.abstract",
                                                "$property.common.alias",
                                                "$property.operation_stereotype",
                                                "$property.override",
                                                "property.Eco.Params",
                                                "$property.return_type",
                                                "$property.static",
                                                "$property.virtual",
                                                "$property.visibility.delphi.net",
                                                "$property.common.name"};
            
            AddPropertyInfo(categoriesGeneral, "EcoOperation", "csharp");
            AddPropertyInfo(categoriesGeneralDelphi, "EcoOperation", "delphi");
        }
        
        /// <summary>
        /// Packages get one Eco property, RegionDefinitions, and no language split.
        /// </summary>
        private void InitEcoPackage()
        {
            string[] categoriesGeneral = {"$property.common.alias",
                                          "$property.common.namespace",
                                          "$property.common.diagram_stereotype",
                                          "$property.common.name",
                                          "$property.common.backgroundcolor",
                                          "$property.common.foregroundcolor",
                                          "property.Eco.RegionDefinitions"};
                                          
            AddPropertyInfo(categoriesGeneral,"EcoPackage");
        }
        
        /// <summary>
        /// A single array serves two element types whose names contain a space; no Eco factory id
        /// is listed.
        /// </summary>
        private void InitEcoGeneralizationLink()
        {
            string[] categoriesGeneral = {"$property.common.name_ro",
                                          "$property.common.client",
                                          "$property.common.supplier"};
            AddPropertyInfo(categoriesGeneral,"EcoGeneralization Link");
            AddPropertyInfo(categoriesGeneral,"EcoImplementation Link");
        }
        
        /// <summary>
        /// The two arrays differ only in the AssociationEnd1 and AssociationEnd2 ids, which carry
        /// the language suffix of the factories created in the diagram module region. The Client
        /// and Supplier ids are the same in both.
        /// </summary>
        private void InitEcoAssociationLink()
        {
            string[] categoriesGeneral = {"$property.common.name",
                                          "property.Eco.AssociatedClass",
                                          "property.Eco.AssociationEnd1csharp",
                                          "property.Eco.AssociationEnd2csharp",
                                          "property.Eco.derived",
                                          "property.Eco.persistence",
                                          "property.Eco.FormerNames",
                                          "property.Eco.AssociationEndClient",
                                          "property.Eco.AssociationEndSupplier"};
            string[] categoriesGeneralDelphi = {"$property.common.name",
                                                "property.Eco.AssociatedClass",
                                                "property.Eco.AssociationEnd1delphi",
                                                "property.Eco.AssociationEnd2delphi",
                                                "property.Eco.derived",
                                                "property.Eco.persistence",
                                                "property.Eco.FormerNames",
                                                "property.Eco.AssociationEndClient",
                                                "property.Eco.AssociationEndSupplier"};
            AddPropertyInfo(categoriesGeneral, "EcoAssociation Link", "csharp");
            AddPropertyInfo(categoriesGeneralDelphi, "EcoAssociation Link", "delphi");
        }
        
        /// <summary>
        /// Only the visibility id differs between the languages. Aggregation and Multiplicity,
        /// whose keys start with "@", appear only in these two arrays.
        /// </summary>
        private void InitEcoAssociationEnd()
        {
            string[] categoriesGeneral = {"$property.common.name",
                                          "$property.visibility",
                                          "property.Eco.Aggregation",
                                          "property.Eco.Multiplicity",
                                          "$property.class_stereotype",
                                          "property.Eco.ColumnName",
                                          "property.Eco.DefaultRegionMode",
                                          "property.Eco.DeleteAction",
                                          "property.Eco.DerivationOCL",
                                          "property.Eco.Embed",
                                          "property.Eco.FormerNames",
                                          "property.Eco.Ordered",
                                          "property.Eco.SaveAction"};
            string[] categoriesGeneralDelphi = {"$property.common.name",
                                                "$property.visibility.delphi.net",
                                                "property.Eco.Aggregation",
                                                "property.Eco.Multiplicity",
                                                "$property.class_stereotype",
                                                "property.Eco.ColumnName",
                                                "property.Eco.DefaultRegionMode",
                                                "property.Eco.DeleteAction",
                                                "property.Eco.DerivationOCL",
                                                "property.Eco.Embed",
                                                "property.Eco.FormerNames",
                                                "property.Eco.Ordered",
                                                "property.Eco.SaveAction"};

            AddPropertyInfo(categoriesGeneral, "EcoAssociationEnd", "csharp");
            AddPropertyInfo(categoriesGeneralDelphi, "EcoAssociationEnd", "delphi");
        }
    }
}
