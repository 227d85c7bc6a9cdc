/*
 * Adds an IDE menu command that builds a data-bound WinForms or ASP.NET form for a model class
 * chosen by the user. RegisterInEcoMenu installs the item, whose popup handler enables it only for
 * a WinForms project that has a type carrying EcoSpaceAttribute. On click a dialog offers the
 * classes of that type system and the registered GeneratorFactory objects. The chosen factory
 * returns an AutoFormFileCreator that gives the new module its file names and source, built from
 * embedded text templates with {Name} macros. A tree of WidgetWrapper nodes then creates and
 * configures the designer components inside a single designer transaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elrevia.Studio.ToolsAPI;
using Eco.Ide;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;
using Eco.Ide.Bds;
using Eco.Reflection;
using Eco.UmlCodeAttributes;
using Eco.Services;
using Eco.UmlRt;
using Eco.WinForm;

namespace Eco.Handles.Design
{
	[ToolboxBitmap(typeof(CodeGenAutoform))]
	public class CodeGenAutoform
	{
		/// <summary>
		/// Single instance used by IDERegister, so the menu handlers are bound to this one object.
		/// </summary>
		static readonly CodeGenAutoform C_Instance = new CodeGenAutoform();
        /// <summary>
        /// Shared by every instance: each factory registered here is offered in every later dialog,
        /// in order of registration, and duplicates are kept.
        /// </summary>
        static List<GeneratorFactory> m_FactoryList = new List<GeneratorFactory>();

        /// <summary>
        /// Picks out project types marked with EcoSpaceAttribute, which GetDefaultTypeSystem uses
        /// as the source of the model.
        /// </summary>
        private class Filter : ITypeFilter
        {
            #region ITypeFilter Members

            public bool Accept(Type type)
            {
                return Attribute.GetCustomAttribute(type, typeof(EcoSpaceAttribute)) != null;
            }

            #endregion
        }

        /// <summary>
        /// Puts the generator into the ECO menu.
        /// </summary>
        public static void IDERegister()
        {
            C_Instance.RegisterInEcoMenu();
        }

		/// <summary>
		/// Registers the plugin in the Eco menu
		/// </summary>
		public void RegisterInEcoMenu()
		{
			IMenuService menuService = (IMenuService)EcoIdeIntegration.GetService(typeof(IMenuService));
            // The item is added with order value 900; MenuItemPopup runs each time the menu opens,
            // so its enabled state follows the current project.
            menuService.AddMenuItem("mnuEcoAutoFormGenerator", BdsStringRes.HintAutoformGenerator,
                new EventHandler(MenuItemClick), new EventHandler(MenuItemPopup), this, 900);
        }

        /// <summary>
        /// Returns null when there is no active project or no type carries EcoSpaceAttribute; when
        /// several do, only the first one returned by the project is used.
        /// </summary>
        private IEcoTypeSystem GetDefaultTypeSystem()
        {
            IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
            IIdeProject project = ideService.GetActiveProject();
            IList<System.Type> types;

            if (project != null)
            {
                types = project.GetFilteredTypes(new Filter());
                if (types.Count > 0)
                {
                    ITypeSystemService typeSystemService = DefaultEcoSpace.MakeTypeService(types[0]);
                    return typeSystemService.TypeSystem;
                }
            }
            return null;
        }

		/// <summary>
		/// Perforforms main function when menu item is activated
		/// </summary>
		private void MenuItemClick(object sender, EventArgs args)
		{
            IEcoTypeSystem typeSystem = GetDefaultTypeSystem();
            LaunchFormGenerator(typeSystem);
		}

        /// <summary>
        /// The item is enabled only when all four checks pass: the IDE service exists, a project is
        /// active, it is a WinForms project, and a type system can be built from it.
        /// </summary>
        private bool EnableMenu()
        {
            IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
            bool result;
            if (ideService == null)
                return false;
            IIdeProject project = ideService.GetActiveProject();
            if (project == null)
                return false;
            result = project.IsWinformProject;
            if (result)
            {
                // The type system is built only after the cheaper WinForms check succeeds, because
                // building it means scanning project types.
                IEcoTypeSystem typeSystem = GetDefaultTypeSystem();
                result = typeSystem != null;
            }
            return result;
        }
		/// <summary>
		/// Updates the view-state (i.e. enabled/disabled) of the menu item
		/// </summary>
		private void MenuItemPopup(object sender, EventArgs args)
		{
            (sender as IMenuItem).Enabled = EnableMenu();
		}

        /// <summary>
        /// Registrations are not checked for null or repeats; the list is read only when the dialog
        /// is opened.
        /// </summary>
        public static void RegisterGeneratorFactory(GeneratorFactory generatorFactory)
        {
            m_FactoryList.Add(generatorFactory);
        }

		/// <summary>
		/// Launches the form generator, and biulds it, if the user is happy.
		/// </summary>
        private void LaunchFormGenerator(IEcoTypeSystem typeSystem)
        {
            // Each dialog gets every factory registered up to this point.
            AutoFormGeneratorForm form = new AutoFormGeneratorForm();
            form.EcoTypeSystem = typeSystem;
            foreach (var generatorFactory in m_FactoryList)
            {
                form.RegisterFactory(generatorFactory);
            }
            // Generation runs only when the user confirms and has picked both a class and a
            // factory; Cancel, or a missing choice, simply closes the dialog.
            if (form.ShowDialog() == DialogResult.OK &&
                form.SelectedClass != null &&
                form.SelectedFactory != null)
                GenerateForm(form.SelectedClass, form.SelectedFactory);
            form.Dispose();
        }

		/// <summary>
		/// Returns an event service that we can create transactions with.
		/// </summary>
		private IDesignerEventService GetEventService(ExecuteArgs executeArgs)
		{
			// Throws InvalidOperationException rather than returning null when the provider has no
			// designer event service.
			IDesignerEventService eventService = (IDesignerEventService)executeArgs.ServiceProvider.GetService(typeof(IDesignerEventService));
			if (eventService == null) throw new InvalidOperationException(BdsStringRes.NoEventService);
			return eventService;
		}

        /// <summary>
        /// Builds the new module and fills its designer; the creator made by the factory also
        /// supplies the root wrapper, so file layout and widget tree come from the same object.
        /// </summary>
        private void GenerateForm(IClass c, GeneratorFactory generatorFactory)
        {
            if (c == null) throw new ArgumentNullException("c");
            if (generatorFactory == null) throw new ArgumentNullException("generatorFactory");

            IOTAProject currentEcoProject = ElreviaIDE.ModuleServices.ActiveProject;

            AutoFormFileCreator creator = generatorFactory.CreateGenerator(currentEcoProject, c);

            IOTAModule module = ElreviaIDE.ModuleServices.CreateModule(creator);
            module.Show();

            // The designer host is reached through the module's .NET service, and is only
            // available after module.Show(); without a host nothing can be placed, hence the
            // exception.
            IOTADotNetModule dotNetModule = (IOTADotNetModule)module.GetService(typeof(IOTADotNetModule));
            IDesignerHost host = dotNetModule.DesignerHost;

            if (host == null) throw new InvalidOperationException(BdsStringRes.UnableToGetDesignerHost);

            IContainer container = host.RootComponent.Site.Container;

            DesignerTransaction transaction = host.CreateTransaction("Creating autoform");
            IComponentChangeService changeService =
                (IComponentChangeService)host.GetService(typeof (IComponentChangeService));

            // The wrapper tree is built before the transaction starts; only component creation and
            // setup are recorded in it.
            WidgetWrapper wrapper = creator.CreateRootWrapper(host);
            wrapper.CreateChildren();

			// If any step throws, disposing the uncommitted DesignerTransaction cancels it, so a
			// half-built form is rolled back.
			using (transaction)
			{
				// Changing and Changed on the container enclose every new component, so the change
				// service sees the whole form build as one change.
				changeService.OnComponentChanging(container, null);

                // Every component must exist before SetupComponents runs, since setup code links
                // components to each other, for example extenders to Form.RefHandle.
                wrapper.CreateComponents();
                wrapper.SetupComponents();

				// Inform the component change service that changes have been completed.
				changeService.OnComponentChanged(container, null, null, null);
				transaction.Commit();
			}
		}
	}

	/// <summary>
	/// Base for objects passed to CreateModule: fixed answers mark the module as new, unnamed and
	/// shown as form plus source, while subclasses supply file names, templates and the root
	/// wrapper.
	/// </summary>
	public abstract class AutoFormFileCreator: IOTAModuleCreator
	{
		private IOTAModule owningProject;
		
		private IModelElement m_Element;
		
		protected abstract string GenerateFileName();

		protected IModelElement Element { get { return m_Element; } }
		
		public abstract WidgetWrapper CreateRootWrapper(IDesignerHost host);
		
		public virtual string CreatorType { get { return String.Empty; } }
		
		public bool Existing { get { return false; } }
		
		public string FileSystem { get { return String.Empty; } }
		
		public IOTAModule Owner { get { return owningProject; } }
		
		public bool Unnamed { get { return true; } }

		protected virtual string GetNameSpace() { return String.Empty; }

		/// <summary>
		/// Spaces become underscores so the name can go into file names: "Order Line" gives
		/// "Order_Line".
		/// </summary>
		protected string ElementName { get { return m_Element.Name.Replace(' ', '_'); } }
		
		public string AncestorName { get { return String.Empty; } }

        /// <summary>
        /// Always generates a new filename.
        /// </summary>
		public virtual string ImplFileName { get { return GenerateFileName(); } }
		
		/// <summary>
        /// Always generates a new filename.
        /// </summary>
		public virtual string IntfFileName { get { return GenerateFileName(); } }
		
		public string FormName { get { return "AutoForm"; } }
		
		public bool MainForm { get { return false; } }
		
		public bool ShowForm { get { return true; } }
		
		public bool ShowSource { get { return true; } }

        public AutoFormFileCreator(IOTAModule owner, IModelElement element)
		{
		    m_Element = element;
			owningProject = owner;
		}
		
		/// <summary>
		/// The default files are built with an empty form name and the base ResourceName, so they
		/// have no template stream and yield empty source.
		/// </summary>
		public virtual IOTAFile NewFormFile(string formIdent, string ancestorIdent) {return new OTAFile(String.Empty);}
		
		public virtual IOTAFile NewImplSource(string moduleIdent, string formIdent, string ancestorIdent) {return new OTAFile(String.Empty);}
		
		public virtual IOTAFile NewIntfSource(string moduleIdent, string formIdent, string ancestorIdent) {return new OTAFile(String.Empty);}
	}
	
	/// <summary>
	/// Module source made from an embedded resource template, with each {Key} in the text replaced
	/// by its macro value.
	/// </summary>
	public class OTAFile: IOTAFile
	{
		const string C_FormName = "FormName";
		
		/// <summary>
		/// Keys are written into the template as {Key}; FormName is always present because the
		/// constructor adds it.
		/// </summary>
		private readonly Dictionary<string, string> m_Macros = new Dictionary<string,string>();
		
		public OTAFile(string formName)
		{
		    AddMacro(C_FormName, formName);
		}

        protected virtual string ResourceName { get { return String.Empty; } }

        protected virtual Stream SourceStream()
        {
            // Looks up the manifest resource of the assembly that holds OTAFile, using the
            // subclass's ResourceName.
            return typeof(OTAFile).Assembly.GetManifestResourceStream(ResourceName);
        }
	
		protected StringBuilder GetSourceTemplate()
		{
		    StringBuilder result = new StringBuilder();
            // The form templates are not in these sources: a missing one stands as its name.
            if (SourceStream() == null)
                return result.Append(ResourceName);
            // Reading line by line and appending with AppendLine gives every line, the last one
            // too, the platform's newline.
            using (StreamReader stream = new StreamReader(SourceStream()))
            {
                string line;
                while ((line = stream.ReadLine()) != null) result.AppendLine(line);
            }
			return result;
		}
		
		/// <summary>
		/// Dictionary.Add throws ArgumentException on a repeated name, so a subclass must not add
		/// FormName again or the same macro twice.
		/// </summary>
		protected void AddMacro(string name, string value)
		{
		    m_Macros.Add(name, value);
		}
		
		private void ReplaceMacros(StringBuilder source)
		{
			foreach (string key in m_Macros.Keys)
			{
				// The format "{{{0}}}" gives the braced key, e.g. "{NamespaceName}"; each key is
				// replaced everywhere it occurs in the template.
				source.Replace(String.Format("{{{0}}}", key), m_Macros[key]);
			}
		}

        /// <summary>
        /// A constant minimum date is returned as the file age.
        /// </summary>
        public DateTime Age { get { return DateTime.MinValue; } }
		
		/// <summary>
		/// The template is read again and the macros applied again on every get, so each read
		/// rebuilds the source.
		/// </summary>
		public virtual string Source
		{
			get 
			{
				StringBuilder template = GetSourceTemplate();
				ReplaceMacros(template);
				return template.ToString();
			} 
		}
	}

    /// <summary>
    /// Creator for the ASP.NET form: the code-behind comes from the csharpasp template and the
    /// markup from the csharpaspx template.
    /// </summary>
    class CSharpAspAutoFormFileCreator : AutoFormFileCreator
    {
        public CSharpAspAutoFormFileCreator(IOTAModule owner, IModelElement element): base(owner, element)
        {}

        protected override string GetNameSpace()
        {
            IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
            return ideService.GetCurrentProject().DefaultNamespace;
        }

        public override string IntfFileName
        {
            get { return GenerateFileName(); }
        }

        /// <summary>
        /// Unlike the WinForms creator this returns a bare file name without a directory. For
        /// element "Order_Line" it tries "AspAutoform_Order_Line.aspx.cs", then
        /// "AspAutoform_Order_Line0.aspx.cs" through "...99.aspx.cs", and throws once all 101 names
        /// are in the project.
        /// </summary>
        protected override string GenerateFileName()
        {
            string nameTemplate = "AspAutoform_";
            IOTAProject project = Owner as IOTAProject;
            string proposedName = String.Format("{0}{1}.aspx.cs", nameTemplate, ElementName);
            if (!project.FileInProject(proposedName)) return proposedName;
            nameTemplate = "AspAutoform_" + ElementName + "{0}.aspx.cs";
            for (int count = 0; count < 100; count++)
            {
                proposedName = String.Format(nameTemplate, count);
                if (!project.FileInProject(proposedName)) return proposedName;
            }
            throw new InvalidOperationException(
                BdsStringRes.UnableToGenerateFilename);

        }

        public override IOTAFile NewImplSource(string moduleIdent, string formIdent, string ancestorIdent)
        {
            return new CSharpAspAutoFormSourceFile(GetNameSpace(), formIdent);
        }

        public override IOTAFile NewFormFile(string formIdent, string ancestorIdent)
        {
            // The markup file's Filename macro gets a freshly generated name, which is the first
            // free code-behind name at that moment.
            return new CSharpAspXAutoFormSourceFile(GenerateFileName(), formIdent);
        }

        public override WidgetWrapper CreateRootWrapper(IDesignerHost host)
        {
            // The root wrapper has no parent and no widget type, since the designer's root
            // component already is the form.
            return new FormWrapper(null, host, Element);
        }
    }

    class CSharpAspXAutoFormSourceFile : OTAFile
    {
        public CSharpAspXAutoFormSourceFile(string fileName, string formName)
            : base(formName)
        {
            AddMacro("Filename", fileName);
        }

        protected override string ResourceName
        {
            get { return "formtemplate_csharpaspx.txt"; }
        }
    }
	
	class CSharpAspAutoFormSourceFile: OTAFile
	{
		public CSharpAspAutoFormSourceFile(string namespaceName, string formName): base(formName)
        {
    		AddMacro("NamespaceName", namespaceName);
		}

	    protected override string ResourceName { get { return "formtemplate_csharpasp.txt"; } }
	}

    /// <summary>
    /// Creator for the WinForms form; only the implementation source is built from a template, here
    /// formtemplate_csharp.txt.
    /// </summary>
    class CSharpAutoFormFileCreator : AutoFormFileCreator
    {
        public CSharpAutoFormFileCreator(IOTAModule owner, IModelElement element)
            : base(owner, element) { }

        protected override string GetNameSpace()
        {
            IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
            return ideService.GetCurrentProject().DefaultNamespace;
        }


        /// <summary>
        /// Puts the file in the project file's directory: for a project file "work/App.csproj" and
        /// "Autoform_X.cs" the result is "work" + separator + "Autoform_X.cs".
        /// </summary>
        private string Fullname(string fileName)
        {
            IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
            IIdeProject project = ideService.GetActiveProject();
            string projectFileName = project.FileName;
            string directory = Path.GetDirectoryName(projectFileName);
            return String.Format("{0}{1}{2}", directory, Path.DirectorySeparatorChar, fileName);
        }

        /// <summary>
        /// The check against the project uses the bare name, while the returned name carries the
        /// full path. Names tried run "Autoform_X.cs", then "Autoform_X0.cs" to "Autoform_X99.cs",
        /// after which InvalidOperationException is thrown.
        /// </summary>
        protected override string GenerateFileName()
        {
            IOTAProject project = Owner as IOTAProject;
            string proposedName = String.Format("Autoform_{0}.cs", ElementName);
            if (!project.FileInProject(proposedName)) return Fullname(proposedName);
            string nameTemplate = "Autoform_" + ElementName + "{0}.cs";
            for (int count = 0; count < 100; count++)
            {
                proposedName = String.Format(nameTemplate, count);
                if (!project.FileInProject(proposedName)) return Fullname(proposedName);
            }
            throw new InvalidOperationException(
                BdsStringRes.UnableToGenerateFilename);
        }

        public override WidgetWrapper CreateRootWrapper(IDesignerHost host)
        {
            return new FormWrapper(null, host, Element);
        }

        public override IOTAFile NewImplSource(string moduleIdent, string formIdent, string ancestorIdent)
        {
            return new CSharpAutoFormSourceFile(GetNameSpace(), formIdent);
        }
    }

    class CSharpAutoFormSourceFile : OTAFile
    {
        public CSharpAutoFormSourceFile(string namespaceName, string formName)
            : base(formName)
        {
            AddMacro("NamespaceName", namespaceName);
        }

        protected override string ResourceName { get { return "formtemplate_csharp.txt"; } }
    }

    /// <summary>
    /// Creator for a .pas unit, whose file name comes from the form identifier rather than from a
    /// search of free names.
    /// </summary>
    class DelphiAutoFormFileCreator : AutoFormFileCreator
    {
        /// <summary>
        /// Set only by NewImplSource, so ImplFileName stays null until that method has run.
        /// </summary>
        private string m_FileName;

        public DelphiAutoFormFileCreator(IOTAModule owner, IModelElement element)
            : base(owner, element) { }

        public override string CreatorType { 
            get
            {
                return OTACreatorTypes.sWinForm;
            }
        }

        public override IOTAFile NewImplSource(string moduleIdent, string formIdent, string ancestorIdent)
        {
            IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
            IIdeProject project = ideService.GetActiveProject();
            string projectFileName = project.FileName;
            string directory = Path.GetDirectoryName(projectFileName);
            // The form name "AutoForm" in the identifier is replaced by "Unit": identifier
            // "AutoForm3" gives "Unit3.pas" in the project file's directory.
            m_FileName = String.Format("{0}{1}{2}.pas", directory, Path.DirectorySeparatorChar, formIdent.Replace(FormName, "Unit"));

            // The template's Filename macro gets the unit name without directory or extension,
            // e.g. "Unit3".
            return new DelphiAutoFormSourceFile(formIdent.Replace(FormName, "Unit"), formIdent);
        }

        protected override string GenerateFileName()
        {
            return String.Empty;
        }

        public override string ImplFileName { get { return m_FileName; } }

        public override WidgetWrapper CreateRootWrapper(IDesignerHost host)
        {
            return new FormWrapper(null, host, Element);
        }
    }

    class DelphiAutoFormSourceFile : OTAFile
    {
        public DelphiAutoFormSourceFile(string filename, string formName)
            : base(formName)
        {
            AddMacro("Filename", filename);
        }

        protected override string ResourceName
        {
            get { return "formtemplate_delphi.txt"; }
        }
    }

    /// <summary>
    /// A node of the form tree. Three recursive passes, CreateChildren, CreateComponents and
    /// SetupComponents, each handle a node before its children, in the order the children were
    /// added.
    /// </summary>
    public abstract class WidgetWrapper
    {
        /// <summary>
        /// Returns the designer host this instance was initialized with.
        /// </summary>
        protected IDesignerHost DesignerHost { get { return m_Host; } }

        private IDesignerHost m_Host;

        private IModelElement m_ModelElement;
        
        private readonly List<WidgetWrapper> m_Children = new List<WidgetWrapper>();

        private readonly Type m_WidgetType;
        
        private readonly WidgetWrapper m_Parent;

        private IComponent m_Component;
        
        private Control m_Control;
        
        /// <summary>
        /// Vertical position for the next child control, starting 8 pixels from the top; see
        /// GetAndIncreaseNextTop.
        /// </summary>
        private int m_NextTop = 8;
        
		public WidgetWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement, Type widgetType)
		{
		    if (host == null) throw new ArgumentNullException("host");
			m_ModelElement = modelElement;
			m_Host = host;
			m_WidgetType = widgetType;
			m_Parent = parent;
			// A child registers itself with its parent here, so constructing a wrapper is enough
			// to place it in the tree.
			if (m_Parent != null) m_Parent.Children.Add(this);
		}
		
		protected IModelElement ModelElement { get { return m_ModelElement; } }

		public WidgetWrapper Parent { get { return m_Parent; } }
		
		public List<WidgetWrapper> Children { get { return m_Children; } }
		
		public Type WidgetType { get { return m_WidgetType; } }
		
		/// <summary>
		/// Creates the component the way a toolbox drop would, by handing a ToolboxItem to the root
		/// designer; a null WidgetType (the form itself) creates nothing, and a root designer that
		/// is not an IToolboxUser creates nothing either.
		/// </summary>
		private void DoCreateComponent()
		{
		    if (WidgetType == null) return;
            IDesigner parentDesigner = DesignerHost.GetDesigner(RootComponent());
            IToolboxUser toolboxUser = parentDesigner as IToolboxUser;
            if (toolboxUser != null)
            {
                ToolboxItem toolboxItem = new ToolboxItem(WidgetType);
                // Component is set only from this event; if no component gets created, Component
                // and Control stay null.
                toolboxItem.ComponentsCreated += OnComponentCreated;
                toolboxUser.ToolPicked(toolboxItem);
            }
		}
		
		public void CreateComponents()
		{
		    DoCreateComponent();
            foreach (WidgetWrapper wrapper in Children) wrapper.CreateComponents();
		}
		
		protected virtual void DoCreateChildren() { }
		
		public void CreateChildren()
		{
		    DoCreateChildren();
            foreach (WidgetWrapper wrapper in Children) wrapper.CreateChildren();
		}
		
		public void SetupComponents()
		{
			DoSetupComponent();
            foreach (WidgetWrapper wrapper in Children) wrapper.SetupComponents();
		}
		
		protected virtual void DoSetupComponent() { }

	    protected internal IComponent Component{ get { return m_Component; } }

	    internal IComponent RootComponent()
	    {
	        return DesignerHost.RootComponent;
	    }

        private void OnComponentCreated(object sender, ToolboxComponentsCreatedEventArgs e)
        {
            // Only the first created component is kept.
            m_Component = e.Components[0];
        }
		
		public Control Control 
		{ 
			get 
			{
			    // The cast result is cached once it is non-null; a non-Control component such as a
			    // handle gives null here.
			    if (m_Control == null) m_Control = m_Component as Control;
			    return m_Control;
			} 
		}

        public virtual int NextTop()
        {
            return m_NextTop;
        }
        
        /// <summary>
        /// Returns the current top and advances by the control's height plus a 4 pixel gap: with
        /// heights of 20, the tops handed out are 8, 32, 56.
        /// </summary>
        public virtual int GetAndIncreaseNextTop(Control control)
        {
            if (control== null) throw new ArgumentNullException("control");
            int top = NextTop();
            m_NextTop += 4 + control.Height;
            return top;
        }

    }
	
	public class WinFormWrapperBase: WidgetWrapper
	{
		public WinFormWrapperBase(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement, Type widgetType)
            :  base(parent, host, modelElement, widgetType)
		{}
		
		private FormWrapper m_Form;
		
		/// <summary>
		/// Found by walking up through WinFormWrapperBase parents until a FormWrapper is reached; a
		/// found form is cached, while a null result is worked out again on each read.
		/// </summary>
		public FormWrapper Form
		{
			get 
			{
			    if (m_Form == null)
			    {
			        if (this is FormWrapper) m_Form = (FormWrapper)this;
			        else if (!(Parent is WinFormWrapperBase))  m_Form = null;
			        else m_Form = ((WinFormWrapperBase)Parent).Form;
			    }
			    return m_Form;
			} 
		}
	}
	
	/// <summary>
	/// Root wrapper for a model class: it adds the handle and extender components first, then one
	/// wrapper for each supported feature of the class.
	/// </summary>
	public class FormWrapper: WinFormWrapperBase
	{
		private RefHandleWrapper m_refHandleWrapper;
		private ExpHandleWrapper m_expHandleWrapper;
		private ActionExtenderWrapper m_ActionExtenderWrapper;
		private ListActionExtenderWrapper m_ListActionExtenderWrapper;
		private DragDropExtenderWrapper m_DragDropExtenderWrapper;
		private AutoFormExtenderWrapper m_AutoFormExtenderWrapper;

		/// <summary>
		/// The widget type is null because the form is the designer's existing root component and
		/// must not be created again.
		/// </summary>
		public FormWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement)
            : base(parent, host, modelElement, null)
		{}
		
		internal ReferenceHandle RefHandle { get { return m_refHandleWrapper.RefHandle; } }
		
		internal ExpressionHandle ExpHandle { get { return m_expHandleWrapper.ExpHandle; } }

		internal EcoActionExtender ActionExtender { get { return m_ActionExtenderWrapper.ActionExtender; } }

		internal EcoListActionExtender ListActionExtender { get { return m_ListActionExtenderWrapper.ListActionExtender; } }
	
		internal EcoDragDropExtender DragDropExtender { get { return m_DragDropExtenderWrapper.DragDropExtender; } }

        internal EcoAutoFormExtender AutoFormExtender { get { return m_AutoFormExtenderWrapper.AutoFormExtender; } }

        /// <summary>
        /// The handle and extender wrappers are added before the feature wrappers, so their
        /// components exist by the time the feature wrappers are set up and bind to them.
        /// </summary>
        protected override void DoCreateChildren()
        {
            m_refHandleWrapper = new RefHandleWrapper(this, DesignerHost, ModelElement);
            m_expHandleWrapper = new ExpHandleWrapper(this, DesignerHost, ModelElement);
            m_ActionExtenderWrapper = new ActionExtenderWrapper(this, DesignerHost, ModelElement);
            m_DragDropExtenderWrapper = new DragDropExtenderWrapper(this, DesignerHost, ModelElement);
            m_ListActionExtenderWrapper = new ListActionExtenderWrapper(this, DesignerHost, ModelElement);
            m_AutoFormExtenderWrapper = new AutoFormExtenderWrapper( this, DesignerHost, ModelElement );
            // Inherited features are included as well, since AllStructuralFeatures and AllMethods
            // are used; attributes and association ends come before methods.
            foreach (IFeature feature in Class.AllStructuralFeatures)
            {
                HandleFeature(feature);
            }
            foreach (IFeature feature in Class.AllMethods)
            {
                HandleFeature(feature);
            }
        }

		/// <summary>
		/// This runs before the children's setup, so the caption and ExpHandle.RootHandle are set
		/// before any child control is configured.
		/// </summary>
		protected override void DoSetupComponent()
		{
            ((Control)DesignerHost.RootComponent).Text = BdsStringRes.CaptionForm(ModelElement.Name);
            // Both handles were created in CreateComponents, which must already have run, or
            // ExpHandle and RefHandle are null here.
            ExpHandle.RootHandle = RefHandle;
			((Form)DesignerHost.RootComponent).AutoScroll = true;	
		}

        private IClass Class { get { return ModelElement as IClass; } }
		
		/// <summary>
		/// Only attributes whose type is exactly Boolean get a check box; every other attribute
		/// gets an AttributeWrapper.
		/// </summary>
		private void CreateAttribute(IAttribute attribute)
		{
			if (attribute.Type_.ObjectType == typeof(Boolean)) new BooleanWrapper(this, DesignerHost, attribute);
            else new AttributeWrapper(this, DesignerHost, attribute);
		}
		
		/// <summary>
		/// A single-valued end is handled by AttributeWrapper, like a plain attribute; an end with
		/// multiplicity above one gets a MultiLinkWrapper.
		/// </summary>
		private void CreateAssociationEnd(IAssociationEnd associationEnd)
		{
		    if (associationEnd.Multiplicity.IsSingle)
		    {
		        new AttributeWrapper(this, DesignerHost, associationEnd);
		    }
		    else
            {
                new MultiLinkWrapper(this, DesignerHost, associationEnd);
            }
		}
		
		private void CreateMethod(IMethod method)
		{
		    // Only query methods with no parameters get a wrapper; other methods add nothing to
		    // the form.
		    if (!method.IsQuery) return;
            if (method.Parameters.Count != 0) return;
            new MethodWrapper(this, DesignerHost, method);
		}
	
		private void HandleFeature(IFeature feature)
		{
            // Feature types other than these three fall through and are skipped.
            switch (feature.FeatureType)
            {
                case FeatureType.Attribute:
                    CreateAttribute(feature as IAttribute);
                    break;
                case FeatureType.AssociationEnd:
                    CreateAssociationEnd(feature as IAssociationEnd);
                    break;
                case FeatureType.Method:
                    CreateMethod(feature as IMethod);
                    break;
            }
		}
    }
	
	public class DragDropExtenderWrapper: WinFormWrapperBase
	{
		public DragDropExtenderWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement)
            : base(parent, host, modelElement, typeof(EcoDragDropExtender))
		{}

		public EcoDragDropExtender DragDropExtender { get { return (EcoDragDropExtender)Component; } }
	}

	public class RefHandleWrapper: WinFormWrapperBase
	{
		public RefHandleWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement)
            : base(parent, host, modelElement, typeof(ReferenceHandle))
		{}

		public ReferenceHandle RefHandle { get { return (ReferenceHandle)Component; } }
	}

	public class ExpHandleWrapper: WinFormWrapperBase
	{
		public ExpHandleWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement)
            : base(parent, host, modelElement, typeof(ExpressionHandle))
		{}
		
		public ExpressionHandle ExpHandle { get { return (ExpressionHandle)Component; } }
	}

	public class ActionExtenderWrapper: WinFormWrapperBase
	{
		public ActionExtenderWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement)
            : base(parent, host, modelElement, typeof(EcoActionExtender))
		{}

		public EcoActionExtender ActionExtender { get { return (EcoActionExtender)Component; } }

		/// <summary>
		/// The extender's root handle is set to the form's reference handle, which must already
		/// have been created.
		/// </summary>
		protected override void DoSetupComponent()
		{
			((EcoActionExtender)Component).RootHandle = Form.RefHandle;
		}
	}

	public class ListActionExtenderWrapper: WinFormWrapperBase
	{
		public ListActionExtenderWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement)
            : base(parent, host, modelElement, typeof(EcoListActionExtender))
		{}

		public EcoListActionExtender ListActionExtender { get { return (EcoListActionExtender)Component; } }
	}
	
	public class AutoFormExtenderWrapper : WinFormWrapperBase
	{
		public AutoFormExtenderWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement)
			: base(parent, host, modelElement, typeof(EcoAutoFormExtender))
		{ }
		
		public EcoAutoFormExtender AutoFormExtender { get { return (EcoAutoFormExtender)Component; } }
	}
	
	/// <summary>
	/// Check box for a Boolean attribute, captioned with the attribute name and stacked below the
	/// previous control.
	/// </summary>
	public class BooleanWrapper: WinFormWrapperBase
	{
		public BooleanWrapper(WidgetWrapper parent, IDesignerHost host, IModelElement modelElement)
            : base(parent, host, modelElement, typeof(CheckBox))
		{}

		protected override void DoSetupComponent()
		{
            Control.Text = ModelElement.Name;
            // The parent hands out the top position, so check boxes and other stacked controls do
            // not overlap; the left offset matches the starting top of 8.
            Control.Top = Parent.GetAndIncreaseNextTop(Control);
            Control.Left = 8;
			// The check box's Checked property is bound to the member of the form's reference
			// handle that has the attribute's name.
			Binding b = new Binding("Checked", Form.RefHandle, ModelElement.Name);
			Control.DataBindings.Add(b);
		}
	}
}
