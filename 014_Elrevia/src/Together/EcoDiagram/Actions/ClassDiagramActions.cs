using System.Reflection;

using Elrevia.Together.DiagramBasics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.EcoDiagram.Util;


namespace Elrevia.Together.EcoDiagram.Actions
{
	/// <summary>
	/// This class contains all action information for Class diagram toolbox for ECO.
	/// </summary>
	internal class ClassDiagramActions : BaseActionExtensionProvider
	{
		#region static fields

		/// <summary>
		/// Resource assemblies are resolved once per type load from the types they contain.
		/// </summary>
		static Assembly m_resourceAssembly = typeof(ClassDiagramToolboxAction).Assembly;
		static Assembly m_sABasicResourceAssembly = typeof(DiagramActionGroup).Assembly;

		/// <summary>
		/// A standard applicability rule, which defines that 
		/// an action can be applied only to an element of next metaclasses: <br/>
		/// <b>EcoClass</b>, <b>EcoPackage</b>, <b>EcoAttribute</b>, <b>EcoOperation</b>.
		/// </summary>
		private static string[] m_stdApplicabilitySubjects =
		 {
			  EcoDiagramStrings.MetaclassEcoClass
			  ,EcoDiagramStrings.MetaclassEcoPackage
			  ,EcoDiagramStrings.MetaclassEcoAttribute
			  ,EcoDiagramStrings.MetaclassEcoOperation
		 };

		/// <summary>
		/// A standard applicability rule, which defines that 
		/// an action can be applied only to an element of next metaclasses: <br/>
		/// <b>EcoClass</b>, <b>EcoPackage</b>.
		/// </summary>
		private static string[] m_stdSubjectsClassOrPackage =
		 {
			  EcoDiagramStrings.MetaclassEcoClass
			  ,EcoDiagramStrings.MetaclassEcoPackage
		 };


		/// <summary>
		/// A standard applicability rule, which defines that 
		/// an action can be applied only to an element of next metaclasses: <br/>
		/// <b>EcoClass</b>, <b>EcoPackage</b>, <b>EcoAttribute</b>, <b>EcoOperation</b>,
		/// <b>Class Diagram</b>, <b>Package Diagram</b>,
		/// <b>EcoAssociation Link</b>, <b>EcoGeneralization Link</b>.
		/// </summary>
		private static string[] m_stdActivitySubjects =
		 {
			  EcoDiagramStrings.MetaclassEcoClass
			  ,EcoDiagramStrings.MetaclassEcoPackage
			  ,EcoDiagramStrings.MetaclassEcoAttribute
			  ,EcoDiagramStrings.MetaclassEcoOperation
			  ,EcoDiagramStrings.DiagramKindClassDiagram
			  ,EcoDiagramStrings.DiagramKindPackageDiagram
			  ,EcoDiagramStrings.MetaclassEcoAssociationLink
			  ,EcoDiagramStrings.MetaclassEcoGeneralizationLink
		 };

		/// <summary>
		/// A standard applicability rule, which defines that 
		/// an action can be applied only to an element of next metaclasses:<br/>
		/// <b>EcoClass</b>, <b>EcoPackage</b>, <b>Project</b>,
		/// <b>Class Diagram</b>, <b>Package Diagram</b>.
		/// </summary>
		/// <remarks>
		/// Being applied to "EcoPackage" the new element is to be created at the highest package level.
		/// </remarks>
		private static string[] m_stdCreationSubjects = 
        { 
			   EcoDiagramStrings.MetaclassEcoClass
			  ,EcoDiagramStrings.MetaclassEcoPackage
			  ,"Project"				// PROJECT
			  ,"Class Diagram"
			  ,"Package Diagram"
        };

		/// <summary>
		/// A standard applicability rule, which defines that 
		/// an action can be applied only to an element of next metaclasses:<br/>
		/// <b>EcoClass</b>, <b>EcoAttribute</b>, <b>EcoOperation</b>, <b>EcoAssociationEnd</b>,
		/// <b>EcoPackage</b>.
		/// </summary>
		private static string[] m_stdSubjectsSelectMetaElementInModelView =
		 {
			  EcoDiagramStrings.MetaclassEcoClass
			  ,"EcoAttribute"
			  ,"EcoOperation"
			  ,"EcoAssociationEnd"
			  ,EcoDiagramStrings.MetaclassEcoPackage
		 };

		/// <summary>
		/// A standard applicability rule, which defines that 
		/// an action can be applied only to an element of next metaclasses:<br/>
		/// <b>EcoClass</b>, <b>EcoPackage</b>, <b>Project</b>,
		/// <b>Class Diagram</b>, <b>Package Diagram</b>.
		/// </summary>
		/// <remarks>
		/// Being applied to "EcoPackage" the new element is to be created at the highest package level.
		/// </remarks>
		private static string[] m_stdSelectSubjects = 
        { 
			  EcoDiagramStrings.MetaclassEcoClass
			  ,EcoDiagramStrings.MetaclassEcoPackage
			  ,"Project"
			  ,EcoDiagramStrings.DiagramKindClassDiagram
			  ,EcoDiagramStrings.DiagramKindPackageDiagram
        };

		/// <summary>
		/// A standard applicability rule, which defines that 
		/// an action can be applied only to an element of next metaclasses:<br/>
		/// <b>EcoClass</b>, <b>EcoPackage</b>, <b>EcoAttribute</b>, <b>EcoOperation</b>.	
		/// </summary>
		private static string[] m_stdSelectMetaElementInModelView = m_stdApplicabilitySubjects;

		/// <summary>
		/// A standard applicability rule, which defines that 
		/// an action can be applied only to an element of next metaclasses: <br/>
		/// <b>EcoClass</b>, <b>EcoPackage</b>.
		/// </summary>
		private static string[] m_stdShortcutSubjects = m_stdSubjectsClassOrPackage;

		/// <summary>
		/// A standard applicability rule, which defines that 
		/// an action can be applied only to the elements listed in <see cref="m_stdActivitySubjects"/>.
		/// </summary>
		private static string[] m_stdDeleteSubjects = m_stdActivitySubjects;

		/// <summary>
		/// A standard applicability rule, which defines that 
		/// an action can be applied only to the elements listed in <see cref="m_stdActivitySubjects"/>.
		/// </summary>
		private static string[] m_stdSelectInModelViewSubjects = m_stdActivitySubjects;
		
		/// <summary>
		/// A standard applicability rule, which defines that 
		/// an action can be applied only to an element of next metaclasses: <br/>
		/// <b>Class Diagram</b>, <b>Package Diagram</b>.
		/// </summary>
		private static string[] m_stdSubjectsDiagram =
		{
			  EcoDiagramStrings.DiagramKindClassDiagram
			  ,EcoDiagramStrings.DiagramKindPackageDiagram
		};

		/// <summary>
		/// A standard applicability rule, which defines that 
		/// an action can be applied only to an element of next metaclasses: <br/>
		/// <b>EcoClass</b>, <b>EcoPackage</b>, <b>EcoAttribute</b>, <b>EcoOperation</b>,
		/// <b>EcoAssociation Link</b>, <b>EcoGeneralization Link</b>.
		/// </summary>
		private static string[] m_stdSubjectsUpdateDiagram =
		 {
			  EcoDiagramStrings.MetaclassEcoClass
			  ,EcoDiagramStrings.MetaclassEcoPackage
			  ,EcoDiagramStrings.MetaclassEcoAttribute
			  ,EcoDiagramStrings.MetaclassEcoOperation
			  ,EcoDiagramStrings.MetaclassEcoAssociationLink
			  ,EcoDiagramStrings.MetaclassEcoGeneralizationLink
		 };

		/// <summary>
		/// A standard applicability rule, which defines that 
		/// an action can be applied only to an element of next metaclasses: <br/>
		/// <b>EcoClass</b>, <b>EcoPackage</b>, <b>EcoAttribute</b>, <b>EcoAssociationEnd</b>,<br/>
		/// <b>EcoAssociation Link</b>, <b>EcoOperation</b>, <b>Class Diagram</b>.
		/// </summary>
		private static string[] m_stdSubjectsRename =
		 {
			  EcoDiagramStrings.MetaclassEcoClass
			  ,EcoDiagramStrings.MetaclassEcoPackage
			  ,EcoDiagramStrings.MetaclassEcoAttribute
			  ,EcoDiagramStrings.MetaclassEcoAssociationEnd
			  ,EcoDiagramStrings.MetaclassEcoAssociationLink
			  ,EcoDiagramStrings.MetaclassEcoOperation
			  ,EcoDiagramStrings.DiagramKindClassDiagram
		 };

		#endregion
		/// <summary>
		/// The base receives the two diagram kinds this provider serves; the group must be
		/// registered before actions that may refer to it.
		/// </summary>
		public ClassDiagramActions()
			: base(new string[] { EcoDiagramStrings.DiagramKindClassDiagram, EcoDiagramStrings.DiagramKindPackageDiagram })
		{
			// Registration order: group, then actions, then infos.
			RegisterActionGroup();
			RegisterActions();
			RegisterActionInfos();
		}

		/// <summary>
		/// Registers the actions of the diagram.
		/// </summary>
		public void RegisterActions()
		{
			AddAction(_CreateEcoPackageAction());

			AddAction(_CreateEcoClassAction());

			AddAction(_CreateEcoAttributeAction());

			AddAction(_CreateEcoOperationAction());

			AddAction(_CreateEcoConstructorAction());

			AddAction(_OpenSourceAction());

			AddAction(_CreateEcoClassDiagramAction());

			AddAction(_AddAttributeAction());

			AddAction(_AddOperationAction());

			AddAction(_CreateECOGeneralizationLinkAction());

			AddAction(_CreateAssociationLinkAction());
		}

		/// <summary>
		/// Registers the action information of the diagram.
		/// </summary>
		public void RegisterActionInfos()
		{
			// Standard actions reuse the shared subject arrays; these arrays are shared by
			// reference, so editing one changes every rule that aliases it.
			AddActionInfo(new ActionInfo("$delete", m_stdActivitySubjects, null));

			AddActionInfo(new ActionInfo("$add_newitem", m_stdSelectSubjects, null));

			AddActionInfo(new ActionInfo("$delete_from_view", m_stdSubjectsClassOrPackage, null));

			AddActionInfo(new ActionInfo("$add_as_shortcut", m_stdShortcutSubjects, null));

			AddActionInfo(new ActionInfo("$open_diagram", m_stdSubjectsDiagram, null));

			AddActionInfo(new ActionInfo("$show_elements_on_diagram", m_stdSubjectsUpdateDiagram, null));

			AddActionInfo(new ActionInfo("$rename_element", m_stdSubjectsRename, null));

			// The single-kind overload is used once per diagram kind, so both class and package
			// diagrams get update and select-all.
			AddActionInfo(new ActionInfo("$update_diagram", EcoDiagramStrings.DiagramKindClassDiagram));
			AddActionInfo(new ActionInfo("$update_diagram", EcoDiagramStrings.DiagramKindPackageDiagram));

			AddActionInfo(new ActionInfo("$select_element_in_model_view", m_stdActivitySubjects, null));

			AddActionInfo(new ActionInfo("$select_all", EcoDiagramStrings.DiagramKindClassDiagram));
			AddActionInfo(new ActionInfo("$select_all", EcoDiagramStrings.DiagramKindPackageDiagram));
		}

		public void RegisterActionGroup()
		{
			// The numeric argument orders this group among others.
			AddActionGroup(new ActionGroup("$diagram.class.object_class_related", 11));
		}

		#region action declarations
		#region _CreateEcoPackageAction
		private IAction _CreateEcoPackageAction()
		{
			//----------------- Diagram action
			ActionUIDescriptor anUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 165, 131152);
			anUIDescriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_package"));
			anUIDescriptor.SetUIResourceImage(ActionUIResource.Image2Size16, ResProvider.GetBitmap("tb_package16"));
			anUIDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_package"));

			//----------------- Toolbox item descriptor
			ActionUIDescriptor tbxUIDescriptor = new ActionUIDescriptor("$create", 10);
			tbxUIDescriptor.SetUIResourceText(ActionUIResource.Name, ResProvider.GetString("tb_text_create_package"));
			tbxUIDescriptor.SetUIResourceImage(ActionUIResource.ImageW24xH22, ResProvider.GetBitmap("tb_package16"));
			tbxUIDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_package"));

			//----------------- Action initializer with references on descriptors
			AbstractAction.ActionInitializer objInitializer =
				 new AbstractAction.ActionInitializer("$diagram.class.tbx.create_package", ActionKind.UseCaseDiagramToolboxItem, anUIDescriptor);
			objInitializer.SetUIDescriptor(ActionUseArea.UseAreaElementTool, tbxUIDescriptor);
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaToolBar);
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaMenuInsert);
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaElementTool);
			// Package creation is offered on both class and package diagrams; class creation below
			// is offered only on the class diagram kind.
			objInitializer.Diagrams.Add(EcoDiagramStrings.DiagramKindEcoClassDiagram);
			objInitializer.Diagrams.Add(EcoDiagramStrings.DiagramKindPackageDiagram);
			// Project is a valid subject here because packages can be created at the top level.
			objInitializer.Subjects.Add("Project");
			objInitializer.Subjects.Add(EcoDiagramStrings.MetaclassEcoPackage);
			objInitializer.Subjects.Add(EcoDiagramStrings.DiagramKindClassDiagram);
			objInitializer.Subjects.Add(EcoDiagramStrings.DiagramKindPackageDiagram);

			return new CreateEcoPackageAction(objInitializer, EcoDiagramStrings.MetaclassEcoPackage);
		}
		#endregion _CreateEcoPackageAction

		#region _CreateEcoClassAction
		private IAction _CreateEcoClassAction()
		{
			//----------------- Diagram action
			ActionUIDescriptor anUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 135, 131148);
			anUIDescriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_class"));
			anUIDescriptor.SetUIResourceImage(ActionUIResource.Image2Size16, ResProvider.GetBitmap("tb_class16"));
			anUIDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("text_create_class"));

			//----------------- Toolbox item descriptor
			ActionUIDescriptor tbxUIDescriptor = new ActionUIDescriptor("$create", 15);
			tbxUIDescriptor.SetUIResourceImage(ActionUIResource.ImageW24xH22, ResProvider.GetBitmap("tb_class16"));
			tbxUIDescriptor.SetUIResourceText(ActionUIResource.Name, ResProvider.GetString("tb_text_create_class"));
			tbxUIDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("tb_text_create_class"));

			//----------------- Action initializer with references on descriptors
			AbstractAction.ActionInitializer objInitializer =
				 new AbstractAction.ActionInitializer("$diagram.class.tbx.create_class", ActionKind.UseCaseDiagramToolboxItem, anUIDescriptor);

			objInitializer.SetUIDescriptor(ActionUseArea.UseAreaElementTool, tbxUIDescriptor);

			objInitializer.UseAreas.Add(ActionUseArea.UseAreaToolBar);
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaMenuInsert);
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaElementTool);
			objInitializer.Diagrams.Add(EcoDiagramStrings.DiagramKindEcoClassDiagram);
			objInitializer.Subjects.Add(EcoDiagramStrings.MetaclassEcoPackage);
			objInitializer.Subjects.Add(EcoDiagramStrings.DiagramKindClassDiagram);
			objInitializer.Subjects.Add(EcoDiagramStrings.DiagramKindPackageDiagram);

			return new CreateEcoClassAction(objInitializer, EcoDiagramStrings.MetaclassEcoClass);
		}
		#endregion _CreateEcoClassAction

		#region _CreateEcoOperationAction
		private IAction _CreateEcoOperationAction()
		{
			//----------------- Diagram action
			ActionUIDescriptor anUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 115, 131149);
			anUIDescriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_operation"));
			anUIDescriptor.SetUIResourceImage(ActionUIResource.Image2Size16, ResProvider.GetBitmap("tb_operation16"));
			anUIDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_operation"));

			//----------------- Action initializer with references on descriptors
			AbstractAction.ActionInitializer objInitializer =
				 new AbstractAction.ActionInitializer("$diagram.class.tbx.create_operation", ActionKind.UseCaseDiagramToolboxItem, anUIDescriptor);

			objInitializer.UseAreas.Add(ActionUseArea.UseAreaToolBar);
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaMenuInsert);
			// Operations, attributes and constructors are created inside a class, so an EcoClass
			// must be selected.
			objInitializer.Subjects.Add(EcoDiagramStrings.MetaclassEcoClass);

			return new BaseCreateCodeElementAction(objInitializer, EcoDiagramStrings.MetaclassEcoOperation);
		}
		#endregion _CreateEcoOperationAction

		#region _CreateEcoConstructorAction
		private IAction _CreateEcoConstructorAction()
		{
			//----------------- Diagram action
			ActionUIDescriptor anUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 117);
			anUIDescriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_constructor"));
			anUIDescriptor.SetUIResourceImage(ActionUIResource.Image2Size16, ResProvider.GetBitmap("tb_operation16"));
			anUIDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_constructor"));

			//----------------- Action initializer with references on descriptors
			AbstractAction.ActionInitializer objInitializer =
				 new AbstractAction.ActionInitializer("$diagram.class.tbx.create_constructor", ActionKind.UseCaseDiagramToolboxItem, anUIDescriptor);

			objInitializer.UseAreas.Add(ActionUseArea.UseAreaToolBar);
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaMenuInsert);
			objInitializer.Subjects.Add(EcoDiagramStrings.MetaclassEcoClass);

			return new AddEcoConstructorAction(objInitializer);
		}
		#endregion _CreateEcoConstructorAction

		#region _CreateEcoAttributeAction
		private IAction _CreateEcoAttributeAction()
		{
			//----------------- Diagram action
			ActionUIDescriptor anUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 110, 131159);
			anUIDescriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_create_attribute"));
			anUIDescriptor.SetUIResourceImage(ActionUIResource.Image2Size16, ResProvider.GetBitmap("tb_attribute16"));
			anUIDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_attribute"));

			//----------------- Action initializer with references on descriptors
			AbstractAction.ActionInitializer objInitializer =
				 new AbstractAction.ActionInitializer("$diagram.class.tbx.create_attribute", ActionKind.UseCaseDiagramToolboxItem, anUIDescriptor);

			objInitializer.UseAreas.Add(ActionUseArea.UseAreaToolBar);
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaMenuInsert);
			objInitializer.Subjects.Add(EcoDiagramStrings.MetaclassEcoClass);

			return new BaseCreateCodeElementAction(objInitializer, EcoDiagramStrings.MetaclassEcoAttribute);
		}
		#endregion _CreateEcoAttributeAction

		#region _CreateEcoClassDiagramAction
		private IAction _CreateEcoClassDiagramAction()
		{
			//----------------- Diagram action
			ActionUIDescriptor anUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_other_diagram", 50);
			anUIDescriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_add_class_diagram"));
			anUIDescriptor.SetUIResourceImage(ActionUIResource.Image2Size16, ResProvider.GetBitmap("class_diagram16"));
			anUIDescriptor.SetUIResourceImage(ActionUIResource.ImageW24xH22, ResProvider.GetBitmap("class_diagram16"));
			anUIDescriptor.SetUIResourceImage(ActionUIResource.Image3Size32, ResProvider.GetBitmap("class_diagram32"));
			anUIDescriptor.SetUIResourceText(ActionUIResource.Label, ResProvider.GetString("label_create_class_diagram"));
			anUIDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_add_class_diagram"));

			//----------------- Action initializer with references on descriptors
			AbstractAction.ActionInitializer objInitializer =
				 new AbstractAction.ActionInitializer("$diagram.class.tbx.ñreate_ñlass_diagram_eco", ActionKind.UseCaseDiagramToolboxItem, anUIDescriptor);

			// Also offered as a "new" item in the model explorer, not just the toolbar and Insert
			// menu.
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaModelExplorerNew);
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaToolBar);
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaMenuInsert);
			objInitializer.Subjects.Add(EcoDiagramStrings.MetaclassEcoPackage);

			return new BaseCreateEcoDiagramAction(objInitializer, EcoDiagramStrings.DiagramKindClassDiagram);
		}
		#endregion _CreateEcoClassDiagramAction

		#region _OpenSourceAction
		private IAction _OpenSourceAction()
		{
			//----------------- Diagram action
			ActionUIDescriptor anUIDescriptor = new ActionUIDescriptor("$source_navigation", 2);
			anUIDescriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_open_source"));
			anUIDescriptor.SetUIResourceImage(ActionUIResource.Image2Size16, ResProvider.GetBitmap("t_goto_definition"));

			//----------------- Action initializer with references on descriptors
			AbstractAction.ActionInitializer objInitializer =
				 new AbstractAction.ActionInitializer("$diagram.class.tbx.open_source_eco", anUIDescriptor);

			objInitializer.UseAreas.Add(ActionUseArea.UseAreaToolBar);
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaMenuInsert);
			objInitializer.Subjects.Add(EcoDiagramStrings.MetaclassEcoClass);
			objInitializer.Subjects.Add(EcoDiagramStrings.MetaclassEcoAttribute);
			objInitializer.Subjects.Add(EcoDiagramStrings.MetaclassEcoOperation);

			return new OpenSourceAction(objInitializer);
		}
		#endregion _OpenSourceAction

		#region _CreateECOGeneralizationLinkAction
		private IAction _CreateECOGeneralizationLinkAction()
		{
			// Link actions appear only as element tools on the class diagram and have no menu or
			// toolbar entries.
			ActionUIDescriptor anUIDescriptor = new ActionUIDescriptor("$create", 500);
			anUIDescriptor.SetUIResourceText(ActionUIResource.Name, ResProvider.GetString("tb_text_create_generalization_link"));
			anUIDescriptor.SetUIResourceImage(ActionUIResource.ImageW24xH22, ResProvider.GetBitmap("tb_implementation_link16"));
			anUIDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_generalization_link"));

			// Link identifiers lack the leading "$" that the other identifiers carry; references
			// must use them exactly as registered.
			AbstractAction.ActionInitializer objInitializer =
				 new AbstractAction.ActionInitializer("diagram.class.tbx.create_generalization_link", ActionKind.UseCaseDiagramLinkToolboxItem, anUIDescriptor);

			objInitializer.UseAreas.Add(ActionUseArea.UseAreaElementTool);
			objInitializer.Diagrams.Add(EcoDiagramStrings.DiagramKindEcoClassDiagram);

			return new BaseCreateLinkAction(objInitializer, EcoDiagramStrings.MetaclassEcoGeneralizationLink);
		}
		#endregion _CreateECOGeneralizationLinkAction

		#region _CreateAssociationLinkAction
		private IAction _CreateAssociationLinkAction()
		{
			ActionUIDescriptor anUIDescriptor = new ActionUIDescriptor("$create", 40);
			// Name and image come from the basic resource provider, while the description comes
			// from this assembly's provider.
			anUIDescriptor.SetUIResourceText(ActionUIResource.Name, BasicResProvider.GetString("tb_text_create_association_link"));
			anUIDescriptor.SetUIResourceImage(ActionUIResource.ImageW24xH22, BasicResProvider.GetBitmap("tb_association_link16"));
			anUIDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_association_link"));

			AbstractAction.ActionInitializer objInitializer =
				 new AbstractAction.ActionInitializer("diagram.class.tbx.create_association_link", ActionKind.UseCaseDiagramLinkToolboxItem, anUIDescriptor);

			objInitializer.UseAreas.Add(ActionUseArea.UseAreaElementTool);
			objInitializer.Diagrams.Add(EcoDiagramStrings.DiagramKindEcoClassDiagram);

			return new BaseCreateLinkAction(objInitializer, EcoDiagramStrings.MetaclassEcoAssociationLink);
		}
		#endregion _CreateAssociationLinkAction

		#region _AddOperation
		private IAction _AddOperationAction()
		{
			// The insert group entries differ by their second number: 10 for operations, 15 for
			// attributes.
			ActionUIDescriptor anUIDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 10, 45);
			anUIDescriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_add_operation"));
			anUIDescriptor.SetUIResourceImage(ActionUIResource.Image2Size16, ResProvider.GetBitmap("tb_operation16"));
			anUIDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_operation"));

			AbstractAction.ActionInitializer objInitializer =
				 new AbstractAction.ActionInitializer("$diagram.class.add_operation", ActionKind.UseCaseDiagramToolboxItem, anUIDescriptor);

			objInitializer.UseAreas.Add(ActionUseArea.UseAreaToolBar);
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaMenuInsert);
			// The subject is an existing operation; the new operation is created in that
			// operation's parent, beside it.
			objInitializer.Subjects.Add(EcoDiagramStrings.MetaclassEcoOperation);

			return new CreateMemberAction(objInitializer, EcoDiagramStrings.MetaclassEcoOperation);
		}
		#endregion _AddOperation

		#region _AddAttribute
		private IAction _AddAttributeAction()
		{
			ActionUIDescriptor anUIDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 15, 45);
			anUIDescriptor.SetUIResourceText(ActionUIResource.Text, ResProvider.GetString("text_add_attribute"));
			anUIDescriptor.SetUIResourceImage(ActionUIResource.Image2Size16, ResProvider.GetBitmap("tb_attribute16"));
			anUIDescriptor.SetUIResourceText(ActionUIResource.Description, ResProvider.GetString("action_description_create_attribute"));

			AbstractAction.ActionInitializer objInitializer =
				 new AbstractAction.ActionInitializer("$diagram.class.add_attribute", ActionKind.UseCaseDiagramToolboxItem, anUIDescriptor);

			objInitializer.UseAreas.Add(ActionUseArea.UseAreaToolBar);
			objInitializer.UseAreas.Add(ActionUseArea.UseAreaMenuInsert);
			objInitializer.Subjects.Add(EcoDiagramStrings.MetaclassEcoAttribute);

			return new CreateMemberAction(objInitializer, EcoDiagramStrings.MetaclassEcoAttribute);
		}
		#endregion _AddAttribute
		#endregion action declarations
	}
}
