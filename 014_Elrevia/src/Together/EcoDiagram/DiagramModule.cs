/*
 * Plugs Eco class-diagram support into the host. OnLoad either waits for the source model or uses
 * the current one at once, and then Startup registers extension providers for diagrams, model,
 * resources, actions and properties and fills them with icons, viewmaps, meta data, performers and
 * reference updaters. After that, a change listener on the source model routes changes to
 * NotifyCallback, which refreshes one model-browser element or forces a full update. The module
 * manager loads the module last, so every provider is already registered by then. Install runs
 * Setup, which is empty here, and then loads the module through the manager.
 */
using Elrevia.Together.DiagramClass.Update;
using Elrevia.Together.EcoDiagram.Actions;
using Elrevia.Together.EcoDiagram.Properties;
using Elrevia.Together.EcoDiagram.Viewmap;
using Elrevia.Together.EcoPerformers;
using Elrevia.Together.EcoPerformers.Basics;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.SCI;

namespace Elrevia.Together.EcoDiagram
{
	public class DiagramModule : BaseModule, ITogetherPlugin
	{
		#region Methods
		/// <summary>
		/// Handles both load orders: if no source model exists yet, startup is deferred until the
		/// ModelSet event supplies one; otherwise it runs immediately with the current model.
		/// </summary>
		public void OnLoad()
		{
			if (SciModelAccess.Model == null)
			{
				SciModelAccess.ModelSet += new Elrevia.SCI.ModelDelegate(HandleSciModelSet);
			}
			else
			{
				HandleSciModelSet(SciModelAccess.Model);
			}
		}

		/// <summary>
		/// Starts the module once the source model is available and
		/// listens for modifications in the EcoSourceModel.
		/// </summary>
		void HandleSciModelSet(SciModel pModelValue)
		{
			Startup();

			// Source-model changes go through an EcoChangeListener wrapping NotifyCallback;
			// subscribing only after Startup returns means changes are reported once registration
			// has finished.
			pModelValue.Changed += new SciChangeHandler(new EcoChangeListener(NotifyCallback).HandleChanges);

			//ModuleManager driven startup should be performed at the very end of OnLoad()
			ModuleManagerAccess.Manager.Load(this);
		}


        public void OnUnload()
        {
        }

		/// <summary>
		/// Sets up the module and loads it through the module manager.
		/// </summary>
		public void Install()
		{
			// Setup is empty in this class, so this path only hands the module to the manager; the
			// registrations in setup(bool) are reached through Startup.
			Setup();
			ModuleManagerAccess.Manager.Load(this);
		}

		public override void Setup()
		{
		}


		#region Startup

		/// <summary>
		/// Constructor Method
		/// </summary>
		public DiagramModule() : base("Module.Diagram.EcoClass")
		{
		}


		/// <summary>
		/// Registers the extension providers, resources, viewmaps,
		/// meta data and performers of the module.
		/// </summary>
		public override void Startup()
		{
			// Always requests the full model set-up; passing false would register only the
			// providers, the Project child performer, the reference updaters and the action and
			// property providers.
			setup(true);
		}

		private void setup(bool setupModel)
		{
			// create providers
			ModelExtensionProvider modelProvider = new ModelExtensionProvider();
			// The diagram and model providers are registered before anything is added to them; the
			// registrations below fill these same instances.
			DiagramExtensionProvider diagramProvider = new DiagramExtensionProvider();
			this.registerExtensionProvider("Module.ExtType.Diagram", diagramProvider);
			this.registerExtensionProvider("Module.ExtType.Model", modelProvider);

			ResourceExtensionProvider resourceProvider = new ResourceExtensionProvider();
			this.registerExtensionProvider("Module.ExtType.Resource", resourceProvider);

			// Registered regardless of setupModel, unlike the Eco-specific performers inside the
			// if block.
			modelProvider.addPerformer(Performers.PerformerCategory.CHILD_ENTITIES, "Project", new ProjectChildNodesPerformer());

			if (setupModel)
			{
				//Diagram Element Icons
				resourceProvider.registerResource("EcoAttribute", BitmapType.DEFAULT, "tb_attribute16");
				// Icons are keyed by metaclass; link metaclasses use the names with the " Link"
				// suffix, the same keys used for viewmaps and performers below.
				resourceProvider.registerResource("EcoClass", BitmapType.DEFAULT, "tb_class16");
				resourceProvider.registerResource("EcoOperation", BitmapType.DEFAULT, "tb_operation16");
				resourceProvider.registerResource("EcoPackage", BitmapType.DEFAULT, "tb_package16");
				resourceProvider.registerResource("EcoAssociation Link", BitmapType.DEFAULT, "tb_association_link16");
				resourceProvider.registerResource("EcoGeneralization Link", BitmapType.DEFAULT, "tb_generalization_link16");
				resourceProvider.registerResource("EcoImplementation Link", BitmapType.DEFAULT, "tb_implementation_link16");
				resourceProvider.registerResource("EcoAssociationEnd", BitmapType.DEFAULT, "tb_associationend16");
				// A second EcoClass icon, registered through the longer overload with the further
				// arguments null, null and bool.TrueString, alongside the plain one above;
				// EcoInterface appears only in this form.
				resourceProvider.registerResource("EcoClass", null, null, bool.TrueString, BitmapType.DEFAULT, "tb_classSC16");
				resourceProvider.registerResource("EcoInterface", null, null, bool.TrueString, BitmapType.DEFAULT, "tb_interfaceSC16");

				// register viewmaps
				diagramProvider.addViewmap("EcoAttribute", new AttributeViewmap());
				// Viewmaps are registered for six metaclasses; implementation links, association
				// ends and interfaces have icons above but no viewmap here.
				diagramProvider.addViewmap("EcoClass", new ClassViewmap());
				diagramProvider.addViewmap("EcoOperation", new OperationViewmap());
				diagramProvider.addViewmap("EcoPackage", new PackageViewmap());
				diagramProvider.addViewmap("EcoGeneralization Link", new InheritanceLinkViewmap());
				diagramProvider.addViewmap("EcoAssociation Link", new AssociationLinkViewmap());

                // register meta data
                modelProvider.addMetaData(new PackageData());
                modelProvider.addMetaData(new ClassDiagramData());
                modelProvider.addMetaData(new DefaultClassDiagramData());
                modelProvider.addMetaData(new ClassData());
                modelProvider.addMetaData(new AttributeData());
                modelProvider.addMetaData(new AssociationEndData());
                modelProvider.addMetaData(new OperationData());
                modelProvider.addMetaData(new AssociationLinkData());
                modelProvider.addMetaData(new GeneralizationLinkData());


				// register performers
				modelProvider.addPerformer(Performers.PerformerCategory.PROPERTY, "$isSourceCode", "EcoPackage", new IsEcoSourcePropertyPerformer());
				// The property key "$isSourceCode" is bound to a separate
				// IsEcoSourcePropertyPerformer instance for EcoPackage and EcoClass; the following
				// registrations pass null as the key instead.
				modelProvider.addPerformer(Performers.PerformerCategory.PROPERTY, "$isSourceCode", "EcoClass", new IsEcoSourcePropertyPerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.PROPERTY, null, "EcoPackage", new PackagePropertyPerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.PROPERTY, null, "EcoClass", new ClassPropertyPerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.PROPERTY, null, "EcoAttribute", new AttributePropertyPerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.PROPERTY, null, "EcoOperation", new OperationPropertyPerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.PROPERTY, null, "EcoAssociationEnd", new AssociationEndPropertyPerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.PROPERTY, null, "EcoAssociation Link", new AssociationLinkPropertyPerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.PROPERTY, null, "EcoGeneralization Link", new GeneralizationLinkPropertyPerformer());

				// Package Diagram gets a DefaultDiagramClassPropertyPerformer; the next line
				// registers, under POST_PROPERTY, a performer bound to the "$name" property of
				// EcoPackage.
				modelProvider.addPerformer(Performers.PerformerCategory.PROPERTY, null, "Package Diagram", new DefaultDiagramClassPropertyPerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.POST_PROPERTY, "$name", "EcoPackage", new PostEcoPackageNamePropertyPerformer());

				// EcoPackage creation is registered under four keys, Project, EcoPackage, Package
				// and Category_Diagram, each with its own ProjectCreatePackagePerformer instance.
				modelProvider.addPerformer(Performers.PerformerCategory.CREATE, "EcoPackage", "Project", new ProjectCreatePackagePerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.CREATE, "EcoPackage", "EcoPackage", new ProjectCreatePackagePerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.CREATE, "EcoPackage", "Package", new ProjectCreatePackagePerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.CREATE, "EcoPackage", "Category_Diagram", new ProjectCreatePackagePerformer());

				// EcoClass creation is registered under EcoPackage and Category_Diagram here and
				// under EcoClass further below; attributes, operations and both link kinds are
				// registered only with EcoClass.
				modelProvider.addPerformer(Performers.PerformerCategory.CREATE, "EcoClass", "EcoPackage", new ProjectCreateClassPerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.CREATE, "EcoClass", "Category_Diagram", new ProjectCreateClassPerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.CREATE, "EcoAttribute", "EcoClass", new ClassCreateAttributePerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.CREATE, "EcoOperation", "EcoClass", new ClassCreateOperationPerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.CREATE, "EcoGeneralization Link", "EcoClass", new ClassCreateGeneralizationLinkPerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.CREATE, "EcoAssociation Link", "EcoClass", new ClassCreateAssociationLinkPerformer());

				// delete performers
				modelProvider.addPerformer(Performers.PerformerCategory.DELETE, "EcoPackage", new SciDeletePerformer());
				// Packages, classes, attributes and operations share the SciDeletePerformer type,
				// one instance each, while association links, association ends and generalization
				// links get dedicated delete performers.
				modelProvider.addPerformer(Performers.PerformerCategory.DELETE, "EcoClass", new SciDeletePerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.DELETE, "EcoAttribute", new SciDeletePerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.DELETE, "EcoOperation", new SciDeletePerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.DELETE, "EcoAssociation Link", new AssociationLinkDeletePerformer());
				modelProvider.addPerformer(Performers.PerformerCategory.DELETE, "EcoAssociationEnd", new AssociationEndDeletePerformer());
                modelProvider.addPerformer(Performers.PerformerCategory.DELETE, "EcoGeneralization Link", new GeneralizationLinkDeletePerformer());

				// child performers
				modelProvider.addPerformer(Performers.PerformerCategory.CHILD_ENTITIES, "EcoPackage", new PackageChildNodesPerformer());
				// EcoClass is registered twice under CHILD_ENTITIES, first with
				// ClassChildNodesPerformer and then with ClassChildLinksPerformer.
				modelProvider.addPerformer(Performers.PerformerCategory.CHILD_ENTITIES, "EcoClass", new ClassChildNodesPerformer());

				modelProvider.addPerformer(Performers.PerformerCategory.CHILD_ENTITIES, "EcoClass", new ClassChildLinksPerformer());


				// link creation performers
				modelProvider.addPerformer(Performers.PerformerCategory.LINK, "EcoAssociation Link", new AssociationLinkPerformer());
				// The association link performer is keyed by link metaclass alone; the
				// generalization one also takes EcoClass as a second key.
				modelProvider.addPerformer(Performers.PerformerCategory.LINK, "EcoGeneralization Link", "EcoClass", new GeneralizationLinkPerformer());

                // Reference creation for EcoClass and EcoPackage on a Class Diagram uses the
                // DiagramClassRefCreatePerformer type, with null passed as the third key.
                modelProvider.addPerformer(Performers.PerformerCategory.CREATE_REFERENCE, "EcoClass", null, "Class Diagram", new DiagramClassRefCreatePerformer());
                modelProvider.addPerformer(Performers.PerformerCategory.CREATE_REFERENCE, "EcoPackage", null, "Class Diagram", new DiagramClassRefCreatePerformer());

                modelProvider.addPerformer(Performers.PerformerCategory.CREATE, "EcoClass", "EcoClass", new ClassCreateClassPerformer());

                // child ref performers
                modelProvider.addPerformer(Performers.PerformerCategory.CHILD_REFCOLLECTIONS, "EcoPackage", new EcoChildRefCollectionsPerformer());
                // Category_Diagram creation under EcoPackage goes to CreateRefCollectionPerformer,
                // next to the CHILD_REFCOLLECTIONS performer registered for EcoPackage just above.
                modelProvider.addPerformer(Performers.PerformerCategory.CREATE, "Category_Diagram", "EcoPackage", new CreateRefCollectionPerformer());
			}

			// One updater instance is shared by EcoClass, EcoPackage, EcoAttribute and
			// EcoOperation; these reference updaters are registered whatever setupModel is.
			SourceNodeReferenceUpdater sourceNodeReferenceUpdater = new Elrevia.Together.DiagramClass.Update.SourceNodeReferenceUpdater();
			modelProvider.addNodeReferenceUpdater("EcoClass", sourceNodeReferenceUpdater);
			modelProvider.addNodeReferenceUpdater("EcoPackage", sourceNodeReferenceUpdater);
			// Generalization links use their own link updater, keyed by the link metaclass and
			// EcoClass.
			modelProvider.addLinkReferenceUpdater("EcoGeneralization Link", "EcoClass", new Elrevia.Together.DiagramClass.Update.GeneralizationLinkReferenceUpdater());
			modelProvider.addNodeReferenceUpdater("EcoAttribute", sourceNodeReferenceUpdater);
			modelProvider.addNodeReferenceUpdater("EcoOperation", sourceNodeReferenceUpdater);

			// register actions
			this.registerExtensionProvider("Module.ExtType.Action", new Elrevia.Together.EcoDiagram.Actions.ClassDiagramActions());
			// Actions and the property provider are registered last, outside the setupModel check,
			// so both set-up modes expose them.
			this.registerExtensionProvider("Module.ExtType.Property", new EcoPropertyProvider());


		}

		/// <summary>
		/// Receives changes through the EcoChangeListener set up in HandleSciModelSet: a null
		/// element forces a full model update, otherwise only the matching model element is
		/// refreshed.
		/// </summary>
		public static void NotifyCallback(EcoElement element)
		{
			// notify the Model Browser
			if (element == null)
				Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().ForceTotalUpdate();
			else
			{
				// If no model element corresponds to the Eco element, the change is dropped
				// without any update.
				var mElement = EcoPerformers.EcoHelperImpl.FindModelElement(element);
				if (mElement != null)
					Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().updateElement(mElement);
			}
		}


		#endregion
		#endregion
	}
}
