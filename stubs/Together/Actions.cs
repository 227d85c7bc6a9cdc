// Stand-in for the `Elrevia.Together` host's action framework (Elrevia.Together.OpenAPI3.Actions, .Actions.Utils) and its
// basic diagram actions (Elrevia.Together.DiagramBasics.Actions): the action, its initializer and UI descriptors,
// the context the host hands an action, the action provider of a module, and the basic create actions, which make
// a node or a link through the model's create performers. Declarations of the called members, plain state.
using System;
using System.Collections;
using System.Drawing;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Actions.Utils;

namespace Elrevia.Together.OpenAPI3.Actions
{
	public enum ActionKind
	{
		Default,
		UseCaseDiagramToolboxItem,
		UseCaseDiagramLinkToolboxItem,
	}

	/// <summary>Where the host shows an action.</summary>
	public enum ActionUseArea
	{
		UseAreaElementTool,
		UseAreaToolBar,
		UseAreaMenuInsert,
		UseAreaModelExplorerNew,
	}

	/// <summary>What the host hands an action: the selected element, the open diagram, the element's template.</summary>
	public interface IActionContext
	{
		Element Subject { get; }

		string SubjectMetaclass { get; }

		string DiagramMetaclass { get; }

		/// <summary>The properties the new element is made with.</summary>
		Entity Template { get; set; }

		/// <summary>The ends of a link drawn on the diagram.</summary>
		Element LinkSource { get; }

		Element LinkDestination { get; }

		/// <summary>The element the action made, set by the action.</summary>
		Element CreatedElement { get; set; }
	}

	/// <summary>The host's context of an action.</summary>
	public class ActionContext : IActionContext
	{
		public ActionContext(Element subject, string diagramMetaclass)
		{
			Subject = subject;
			DiagramMetaclass = diagramMetaclass;
		}

		public ActionContext(Element source, Element destination, string diagramMetaclass) : this(source, diagramMetaclass)
		{
			LinkSource = source;
			LinkDestination = destination;
		}

		public Element Subject { get; private set; }

		public string SubjectMetaclass
		{
			get
			{
				Entity e = Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.GetEntity(Subject);
				return e == null || e.getUniqueName() == null ? null : e.getUniqueName().getMetaclass();
			}
		}

		public string DiagramMetaclass { get; private set; }

		public Entity Template { get; set; }

		public Element LinkSource { get; private set; }

		public Element LinkDestination { get; private set; }

		public Element CreatedElement { get; set; }
	}

	public interface IAction
	{
		string Id { get; }

		bool IsApplicable(IActionContext context);

		bool CanApply(IActionContext context);

		bool Apply(IActionContext context);
	}

	/// <summary>An action with its id, kind, UI descriptors, use areas, diagrams and subject metaclasses.</summary>
	public abstract class AbstractAction : IAction
	{
		public class ActionInitializer
		{
			public ActionInitializer(string id, ActionUIDescriptor descriptor) : this(id, ActionKind.Default, descriptor)
			{
			}

			public ActionInitializer(string id, ActionKind kind, ActionUIDescriptor descriptor)
			{
				Id = id;
				Kind = kind;
				Descriptor = descriptor;
			}

			public string Id { get; private set; }

			public ActionKind Kind { get; private set; }

			public ActionUIDescriptor Descriptor { get; private set; }

			public Hashtable AreaDescriptors { get; } = new Hashtable();

			public ArrayList UseAreas { get; } = new ArrayList();

			public ArrayList Diagrams { get; } = new ArrayList();

			public ArrayList Subjects { get; } = new ArrayList();

			public void SetUIDescriptor(ActionUseArea area, ActionUIDescriptor descriptor) { AreaDescriptors[area] = descriptor; }
		}

		private readonly ActionInitializer mInitializer;

		protected AbstractAction(ActionInitializer initializer)
		{
			mInitializer = initializer;
		}

		public string Id { get { return mInitializer.Id; } }

		/// <summary>The host's rule: the subject's metaclass is one of the action's subjects, or the diagram one of its diagrams.</summary>
		protected bool StandardIsApplicable(IActionContext context)
		{
			return (context.SubjectMetaclass != null && mInitializer.Subjects.Contains(context.SubjectMetaclass))
				|| (context.DiagramMetaclass != null && mInitializer.Diagrams.Contains(context.DiagramMetaclass));
		}

		public virtual bool IsApplicable(IActionContext context) { return StandardIsApplicable(context); }

		public virtual bool CanApply(IActionContext context) { return IsApplicable(context); }

		public virtual bool Apply(IActionContext context) { return false; }
	}
}

namespace Elrevia.Together.OpenAPI3.Actions.Utils
{
	using Elrevia.Together.OpenAPI3.Actions;

	public enum ActionUIResource
	{
		Text,
		Name,
		Label,
		Description,
		Image2Size16,
		ImageW24xH22,
		Image3Size32,
	}

	/// <summary>Group, priority and texts and images of an action in one place of the UI.</summary>
	public class ActionUIDescriptor
	{
		public ActionUIDescriptor(string group, int priority) : this(group, priority, 0)
		{
		}

		public ActionUIDescriptor(string group, int priority, int shortcut)
		{
			Group = group;
			Priority = priority;
			Shortcut = shortcut;
		}

		public string Group { get; private set; }

		public int Priority { get; private set; }

		public int Shortcut { get; private set; }

		public Hashtable Resources { get; } = new Hashtable();

		public void SetUIResourceText(ActionUIResource resource, string text) { Resources[resource] = text; }

		public void SetUIResourceImage(ActionUIResource resource, Image image) { Resources[resource] = image; }
	}

	/// <summary>Where a standard action of the host applies: its id and the subject metaclasses or diagram kind.</summary>
	public class ActionInfo
	{
		public ActionInfo(string id, string[] subjects, string[] diagrams)
		{
			Id = id;
			Subjects = subjects;
			Diagrams = diagrams;
		}

		public ActionInfo(string id, string diagram) : this(id, null, new string[] { diagram })
		{
		}

		public string Id { get; private set; }

		public string[] Subjects { get; private set; }

		public string[] Diagrams { get; private set; }
	}

	public class ActionGroup
	{
		public ActionGroup(string id, int priority)
		{
			Id = id;
			Priority = priority;
		}

		public string Id { get; private set; }

		public int Priority { get; private set; }
	}

	/// <summary>The actions a module offers on its diagram kinds.</summary>
	public class BaseActionExtensionProvider
	{
		public BaseActionExtensionProvider(string[] diagramKinds)
		{
			DiagramKinds = diagramKinds;
		}

		public string[] DiagramKinds { get; private set; }

		public ArrayList Actions { get; } = new ArrayList();

		public ArrayList ActionInfos { get; } = new ArrayList();

		public ArrayList ActionGroups { get; } = new ArrayList();

		/// <summary>The resources of the module's assembly.</summary>
		protected IResProvider ResProvider { get { return ResourcesAccess.ResManager.CallerResourceProvider(); } }

		/// <summary>The resources of the host's basic diagrams.</summary>
		protected IResProvider BasicResProvider { get { return ResourcesAccess.ResManager.CoreResourceProvider(); } }

		protected void AddAction(IAction action) { Actions.Add(action); }

		protected void AddActionInfo(ActionInfo info) { ActionInfos.Add(info); }

		protected void AddActionGroup(ActionGroup group) { ActionGroups.Add(group); }

		/// <summary>The registered action of the id, or null.</summary>
		public IAction FindAction(string id)
		{
			foreach (IAction a in Actions)
				if (a.Id == id)
					return a;
			return null;
		}
	}
}

namespace Elrevia.Together.DiagramBasics.Actions
{
	using Elrevia.Together.OpenAPI3.Actions;

	/// <summary>The group of the basic diagram actions.</summary>
	public class DiagramActionGroup
	{
	}

	public abstract class BaseDiagramAction : AbstractAction
	{
		protected BaseDiagramAction(ActionInitializer initializer) : base(initializer)
		{
		}
	}

	/// <summary>Makes an element of the metaclass under the subject through the model.</summary>
	public class BaseCreateNodeAction : BaseDiagramAction
	{
		private readonly string mMetaclass;

		public BaseCreateNodeAction(ActionInitializer initializer, string metaclass) : base(initializer)
		{
			mMetaclass = metaclass;
		}

		protected string ElementMetaclass { get { return mMetaclass; } }

		/// <summary>The entity behind the subject (the shortcut's entity for a shortcut).</summary>
		protected Entity GetRealSubject(IActionContext context)
		{
			return Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.GetEntity(context.Subject);
		}

		/// <summary>The template of the new element, made on first use.</summary>
		protected Entity GetTemplate(IActionContext context)
		{
			if (context.Template == null)
				context.Template = ModelAccess.getInstance().createEntityTemplate();
			return context.Template;
		}

		/// <summary>The element is made under the diagram's owner when the subject is a diagram.</summary>
		private Entity Parent(IActionContext context)
		{
			Entity parent = GetRealSubject(context);
			return parent is ReferenceCollection ? parent.getParent() : parent;
		}

		public override bool CanApply(IActionContext context)
		{
			Entity parent = Parent(context);
			return IsApplicable(context) && parent != null && parent.canCreateChildEntity(mMetaclass, GetTemplate(context));
		}

		public override bool Apply(IActionContext context)
		{
			return CanApply(context) && CreateNode(Parent(context), context);
		}

		protected bool CreateNode(Entity parent, IActionContext context)
		{
			Entity e = parent.createChildEntity(mMetaclass, GetTemplate(context));
			context.CreatedElement = e;
			return e != null;
		}
	}

	/// <summary>Makes a link of the metaclass from the context's source to its destination.</summary>
	public class BaseCreateLinkAction : BaseCreateNodeAction
	{
		public BaseCreateLinkAction(ActionInitializer initializer, string metaclass) : base(initializer, metaclass)
		{
		}

		private Entity Prepare(IActionContext context)
		{
			Entity source = Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.GetEntity(context.LinkSource);
			Entity destination = Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.GetEntity(context.LinkDestination);
			if (source == null || destination == null)
				return null;
			Entity template = GetTemplate(context);
			template.setPropertyValue("Client", source.getUniqueName().getID().ToString());
			template.setPropertyValue("Supplier", destination.getUniqueName().getID().ToString());
			return source;
		}

		public override bool CanApply(IActionContext context)
		{
			Entity source = Prepare(context);
			return IsApplicable(context) && source != null && source.canCreateChildEntity(ElementMetaclass, GetTemplate(context));
		}

		public override bool Apply(IActionContext context)
		{
			return CanApply(context) && CreateNode(Prepare(context), context);
		}
	}

	/// <summary>Makes a diagram of the metaclass under the subject.</summary>
	public class BaseCreateDiagramAction : BaseCreateNodeAction
	{
		public BaseCreateDiagramAction(ActionInitializer initializer, string metaclass) : base(initializer, metaclass)
		{
		}
	}
}
