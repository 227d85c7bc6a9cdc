/*
 * Groups the class diagram's constants into structs that hold nothing but constants: action and
 * group identifiers, dialog labels, menu and toolbox text keys, icon names, and ordering
 * priorities. Most action and group identifiers begin with "$diagram.class.", while label and text
 * constants are plain keys without that prefix. Icon names end in 16 or 32, and the same icon name
 * often appears in more than one struct. The integer structs give the relative order of toolbar,
 * Insert menu and object menu entries. Only ClassDiagramMenuItemImage is public; the other structs
 * have the default internal access, so code outside this assembly cannot reach them.
 */
namespace Elrevia.Together.EcoDiagram.Actions
{
	using Elrevia.Studio.Together.Commands;
	using Elrevia.Studio.Together.Docking;
	using Elrevia.Studio.Together.Drawing;
	using Elrevia.Studio.Together;
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.Together.EcoSourceModel.Dialogs;
	using System.Windows.Forms;
	using _ = Elrevia.Studio.Together.Core._Core;
	using __ = Elrevia.Studio.Together.Main._Main;
	using ___ = Elrevia.Together._Diagram;
	
	/// <summary>
	/// Command identifiers for class diagram actions. The inner comments split them into those that
	/// act on the diagram itself and those that act on a selected diagram element.
	/// </summary>
	struct ClassDiagramAction
	{
		//Element_Group_Diagram
		public const string CHOOSE_CLASS_DYNAMIC = "$diagram.class.choose_class_dynamic";
		public const string CHOOSE_CLASS = "$diagram.class.choose_class";
		
		//Element_Group_DiagramElement
		public const string SELECT_CLASS_IN_MODEL_VIEW = "$diagram.class.select_class_in_model_view";
		public const string ADD_OPERATION = "$diagram.class.add_operation";
		public const string ADD_ATTRIBUTE = "$diagram.class.add_attribute";
		public const string ADD_PROPERTY = "$diagram.class.add_property";
	}
	
	/// <summary>
	/// Label keys for the creation dialogs, one for each kind of element that can be created. The
	/// member names match those in ClassDiagramLargeImages and ClassDiagramSmallImages.
	/// </summary>
	struct ClassDiagramDialogLabels
	{
		public const string CREATE_PACKAGE = "label_create_package";
		public const string CREATE_CLASS = "label_create_class";
		public const string CREATE_INTERFACE = "label_create_interface";
		public const string CREATE_OPERATION = "label_create_operation";
		public const string CREATE_ATTRIBUTE = "label_create_attribute";
		public const string CREATE_PROPERTY = "label_create_property";
		public const string CREATE_CLASS_DIAGRAM = "label_create_class_diagram";
	}

	/// <summary>
	/// Group identifiers for the object-related menus. They use the same "$diagram.class." prefix
	/// as ClassDiagramAction, so a new value must not collide with an identifier there.
	/// </summary>
	struct ClassDiagramGroup
	{
		//Element_Group_Diagram
		public const string OBJECT_CHOOSE_CLASS = "$diagram.class.object_choose_class";
		public const string OBJECT_CHOOSE_CLASS_DYNAMIC = "$diagram.class.object_choose_class_dynamic";
		
		//Element_Group_DiagramElement
		public const string OBJECT_CLASS_RELATED = "$diagram.class.object_class_related";
	}
	
	/// <summary>
	/// Icon names ending in 32. Each member has a counterpart of the same name, ending in 16, in
	/// ClassDiagramSmallImages.
	/// </summary>
	struct ClassDiagramLargeImages
	{
		public const string CREATE_PACKAGE = "package32";
		public const string CREATE_CLASS = "class32";	
		public const string CREATE_INTERFACE = "interface32";
		public const string CREATE_OPERATION = "operation32";
		public const string CREATE_ATTRIBUTE = "attribute32";
		public const string CREATE_PROPERTY = "property32";			
		public const string CREATE_CLASS_DIAGRAM = "class_diagram32";
	}

	/// <summary>
	/// Icon names for menu items, several of which resolve to the same icon. CREATE_OPERATION,
	/// CREATE_CONSTRUCTOR and OPERATION all name "tb_operation16", and CREATE_CLASS, CLASS and
	/// SC_CLASS all name "tb_class16". As the one public struct here, it is the only one usable
	/// from other assemblies.
	/// </summary>
	public struct ClassDiagramMenuItemImage
	{
		public const string CREATE_PACKAGE = "tb_package16";
		public const string CREATE_CLASS = "tb_class16";	
		public const string CREATE_INTERFACE = "tb_interface16";
		public const string CREATE_OPERATION = "tb_operation16";
		public const string CREATE_CONSTRUCTOR = "tb_operation16";
		public const string CREATE_ATTRIBUTE = "tb_attribute16";
		public const string CREATE_PROPERTY = "tb_property16";			
		public const string CLASS = "tb_class16";
		public const string INTERFACE = "tb_interface16";
		public const string SC_CLASS ="tb_class16";
		public const string SC_INTERFACE = "tb_interface16";
		public const string OPERATION = "tb_operation16";
  		public const string CREATE_CLASS_DIAGRAM = "class_diagram16";		
		public const string OPEN_SOURCE = "t_goto_definition"; 
	}
	
	/// <summary>
	/// Text keys for menu items, covering the create, add, choose, import, unlink and open-source
	/// commands whose identifiers live in ClassDiagramAction and ClassDiagramToolboxAction.
	/// </summary>
	struct ClassDiagramMenuItemText
	{
		public const string CREATE_PACKAGE = "text_create_package";
		public const string CREATE_CLASS = "text_create_class";	
		public const string CREATE_INTERFACE = "text_create_interface";
		public const string CREATE_OPERATION = "text_create_operation";
		public const string CREATE_CONSTRUCTOR = "text_create_constructor";
		public const string CREATE_ATTRIBUTE = "text_create_attribute";
		public const string CREATE_PROPERTY = "text_create_property";			
		public const string OPEN_SOURCE = "text_open_source";
		public const string IMPORT_CLASS = "text_import_class";
		public const string UNLINK_CLASS = "text_unlink_class";
		public const string CHOOSE_CLASS_GROUP = "text_choose_class_group";
		public const string CHOOSE_CLASS = "text_choose_class";	
		public const string SELECT_CLASS_IN_MODEL_VIEW = "text_select_class_in_model_view";
		public const string ADD_OPERATION = "text_add_operation";
		public const string ADD_ATTRIBUTE = "text_add_attribute";			
		public const string ADD_PROPERTY = "text_add_property";			
		public const string CREATE_CLASS_DIAGRAM = "text_add_class_diagram";		
	}
	
	/// <summary>
	/// Small icon names. Their values equal those of the same-named members in
	/// ClassDiagramMenuItemImage, so changing an icon may mean changing both structs.
	/// </summary>
	struct ClassDiagramSmallImages
	{
		public const string CREATE_PACKAGE = "tb_package16";
		public const string CREATE_CLASS = "tb_class16";	
		public const string CREATE_INTERFACE = "tb_interface16";
		public const string CREATE_OPERATION = "tb_operation16";
		public const string CREATE_ATTRIBUTE = "tb_attribute16";
		public const string CREATE_PROPERTY = "tb_property16";			
		public const string CREATE_CLASS_DIAGRAM = "class_diagram16";
	}
	
	/// <summary>
	/// Toolbox command identifiers. Every entry in ClassDiagramToolbarPriorities has a create
	/// constant of the same name here.
	/// </summary>
	struct ClassDiagramToolboxAction
	{
		public const string CREATE_PACKAGE = "$diagram.class.tbx.create_package";
		public const string CREATE_CLASS = "$diagram.class.tbx.create_class";	
		public const string CREATE_INTERFACE = "$diagram.class.tbx.create_interface";
		public const string CREATE_OBJECT = "$diagram.class.tbx.create_object";
		public const string CREATE_GENERALIZATION_LINK = "diagram.class.tbx.create_generalization_link";
		public const string CREATE_ASSOCIATION_LINK = "diagram.class.tbx.create_association_link";
		public const string CREATE_DEPENDENCY_LINK = "diagram.class.tbx.create_dependency_link";
		public const string CREATE_OPERATION = "$diagram.class.tbx.create_operation";
		public const string CREATE_CONSTRUCTOR = "$diagram.class.tbx.create_constructor";
		public const string CREATE_ATTRIBUTE = "$diagram.class.tbx.create_attribute";
		public const string CREATE_CLASS_DIAGRAM_ECO = "$diagram.class.tbx.ñreate_ñlass_diagram_eco";
		public const string OPEN_SOURCE_ECO = "$diagram.class.tbx.open_source_eco";
	}

	/// <summary>
	/// Toolbox text keys are defined only for package, class and interface.
	/// </summary>
	struct ClassDiagramToolboxText
	{
		public const string CREATE_PACKAGE = "tb_text_create_package";
		public const string CREATE_CLASS = "tb_text_create_class";
		public const string CREATE_INTERFACE = "tb_text_create_interface";
	}

	/// <summary>
	/// The toolbar order rises in this sequence: package, class, interface, the three link kinds,
	/// then object. The gaps between the numbers, for example between 20 and 35, leave free values
	/// for new entries placed between existing ones.
	/// </summary>
	struct ClassDiagramToolbarPriorities
	{
		public const int CREATE_PACKAGE = 10;
		public const int CREATE_CLASS = 15;	
		public const int CREATE_INTERFACE = 20;
		public const int CREATE_GENERALIZATION_LINK = 35;
		public const int CREATE_ASSOCIATION_LINK = 40;
		public const int CREATE_DEPENDENCY_LINK = 45;
		public const int CREATE_OBJECT = 50;
	}

	/// <summary>
	/// Insert menu order: operation 10, property 12, attribute 15, which places property between
	/// the other two.
	/// </summary>
	struct InsertGroupMenuPriorities
	{
		public const int ADD_OPERATION = 10;
		public const int ADD_PROPERTY = 12;
		public const int ADD_ATTRIBUTE = 15;
	}

	/// <summary>
	/// Object menu order: unlink 10, select in model view 12, import 15.
	/// </summary>
	struct ObjectGroupMenuPriorities
	{
		public const int UNLINK_CLASS = 10;
		public const int SELECT_CLASS_IN_MODEL_VIEW = 12;
		public const int IMPORT_CLASS = 15;
	}
}// namespace
