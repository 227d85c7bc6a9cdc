// Stand-in for the `Elrevia.Together` host's module framework (Elrevia.Together.OpenAPI3.Extensibility, .ModuleManager,
// .ModuleManager.Basics, .Model.Extension) and its model dispatch: a plug-in module registers extension
// providers; the model provider keeps the performers, meta data and reference updaters by metaclass; the module
// manager keeps the loaded modules; the model asks the performers of the loaded modules to make, read, write and
// delete elements. Plain state, declarations of the called members.
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.OpenAPI3.Extensibility
{
	/// <summary>A plug-in the host loads: the host calls OnLoad after it made the plug-in, OnUnload when it closes.</summary>
	public interface ITogetherPlugin
	{
		void OnLoad();

		void OnUnload();
	}
}

namespace Elrevia.Together.OpenAPI3.Model.Extension
{
	/// <summary>The kinds of performer a model provider registers.</summary>
	public class Performers
	{
		public enum PerformerCategory
		{
			PROPERTY,
			POST_PROPERTY,
			CREATE,
			CREATE_REFERENCE,
			DELETE,
			CHILD_ENTITIES,
			CHILD_REFCOLLECTIONS,
			LINK,
		}
	}
}

namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
	/// <summary>The kinds of image a resource provider registers.</summary>
	public enum BitmapType
	{
		DEFAULT,
	}

	/// <summary>A module of the host: it registers its extension providers by extension type.</summary>
	public abstract class BaseModule
	{
		private readonly string mName;
		private readonly Hashtable mProviders = new Hashtable();

		protected BaseModule(string name)
		{
			mName = name;
		}

		public string Name { get { return mName; } }

		/// <summary>The providers by extension type ("Module.ExtType.Model", ...), each a list in registration order.</summary>
		public Hashtable ExtensionProviders { get { return mProviders; } }

		public virtual void Setup() { }

		public virtual void Startup() { }

		protected void registerExtensionProvider(string extensionType, object provider)
		{
			ArrayList list = (ArrayList)mProviders[extensionType];
			if (list == null)
				mProviders[extensionType] = list = new ArrayList();
			list.Add(provider);
		}
	}

	/// <summary>Meta data of a metaclass: the metaclasses of its children and of its outgoing links.</summary>
	public class NodeMetaData
	{
		private readonly string mMetaclass;

		public NodeMetaData(string metaclass)
		{
			mMetaclass = metaclass;
		}

		public string Metaclass { get { return mMetaclass; } }

		public ArrayList Children { get; } = new ArrayList();

		/// <summary>Link metaclass to the metaclasses its far end may have.</summary>
		public Hashtable Outgoing { get; } = new Hashtable();

		public ArrayList SelfLinks { get; } = new ArrayList();

		protected void addChild(string metaclass) { Children.Add(metaclass); }

		protected void addOutgoing(string linkMetaclass, string[] destinations) { Outgoing[linkMetaclass] = destinations; }

		protected void addSelfLink(string linkMetaclass) { SelfLinks.Add(linkMetaclass); }
	}

	public class LinkMetaData : NodeMetaData
	{
		public LinkMetaData(string metaclass) : base(metaclass)
		{
		}
	}

	public class DiagramMetaData : NodeMetaData
	{
		public DiagramMetaData(string metaclass) : base(metaclass)
		{
		}
	}

	/// <summary>The model extensions of a module: performers, meta data, reference updaters.</summary>
	public class ModelExtensionProvider
	{
		/// <summary>Each entry: category, the key names (property or child metaclass, owner metaclass, diagram), the performer.</summary>
		public ArrayList PerformerList { get; } = new ArrayList();

		public ArrayList MetaData { get; } = new ArrayList();

		/// <summary>Metaclass (and, for links, "link|end") to its updater.</summary>
		public Hashtable ReferenceUpdaters { get; } = new Hashtable();

		public void addPerformer(Performers.PerformerCategory category, string name, object performer)
		{
			PerformerList.Add(new object[] { category, name, null, null, performer });
		}

		public void addPerformer(Performers.PerformerCategory category, string name, string metaclass, object performer)
		{
			PerformerList.Add(new object[] { category, name, metaclass, null, performer });
		}

		public void addPerformer(Performers.PerformerCategory category, string name, string metaclass, string diagram, object performer)
		{
			PerformerList.Add(new object[] { category, name, metaclass, diagram, performer });
		}

		public void addMetaData(NodeMetaData data) { MetaData.Add(data); }

		public void addNodeReferenceUpdater(string metaclass, object updater) { ReferenceUpdaters[metaclass] = updater; }

		public void addLinkReferenceUpdater(string linkMetaclass, string endMetaclass, object updater) { ReferenceUpdaters[linkMetaclass + "|" + endMetaclass] = updater; }
	}

	/// <summary>The diagram extensions of a module: the viewmap of each metaclass.</summary>
	public class DiagramExtensionProvider
	{
		public Hashtable Viewmaps { get; } = new Hashtable();

		public void addViewmap(string metaclass, object viewmap) { Viewmaps[metaclass] = viewmap; }
	}

	/// <summary>The images of a module's metaclasses; each entry is metaclass, condition and image name.</summary>
	public class ResourceExtensionProvider
	{
		public ArrayList Resources { get; } = new ArrayList();

		public void registerResource(string metaclass, BitmapType type, string image)
		{
			Resources.Add(new object[] { metaclass, null, type, image });
		}

		public void registerResource(string metaclass, string property, string language, string condition, BitmapType type, string image)
		{
			Resources.Add(new object[] { metaclass, condition, type, image });
		}
	}
}

namespace Elrevia.Together.OpenAPI3.ModuleManager
{
	/// <summary>The host's module manager: the modules it loaded.</summary>
	public class ModuleManagerImpl
	{
		public ArrayList Modules { get; } = new ArrayList();

		/// <summary>Makes the module's extensions known to the host.</summary>
		public virtual void Load(BaseModule module)
		{
			if (!Modules.Contains(module))
				Modules.Add(module);
		}
	}

	public static class ModuleManagerAccess
	{
		public static ModuleManagerImpl Manager { get; set; } = new ModuleManagerImpl();
	}
}

namespace Elrevia.Together.OpenAPI3.Model.Elements
{
	/// <summary>The host's model at work: it finds the performer a loaded module registered and lets it do the job.</summary>
	internal static class ModelHost
	{
		private static IEnumerable ModelProviders()
		{
			ArrayList res = new ArrayList();
			foreach (BaseModule m in ModuleManagerAccess.Manager.Modules)
			{
				ArrayList list = (ArrayList)m.ExtensionProviders["Module.ExtType.Model"];
				if (list != null)
					res.AddRange(list);
			}
			return res;
		}

		/// <summary>The performer of the category registered under the name and owner metaclass (null matches any).</summary>
		internal static object FindPerformer(Performers.PerformerCategory category, string name, string metaclass)
		{
			foreach (ModelExtensionProvider p in ModelProviders())
				foreach (object[] e in p.PerformerList)
					if ((Performers.PerformerCategory)e[0] == category && (string)e[1] == name
						&& (metaclass == null || e[2] == null || (string)e[2] == metaclass))
						return e[4];
			return null;
		}

		/// <summary>The property performer of the metaclass: the one for that property first, then the general one.</summary>
		internal static BasicPropertyPerformer FindPropertyPerformer(string metaclass, string propertyName)
		{
			if (metaclass == null)
				return null;
			foreach (ModelExtensionProvider p in ModelProviders())
				foreach (object[] e in p.PerformerList)
					if ((Performers.PerformerCategory)e[0] == Performers.PerformerCategory.PROPERTY && (string)e[1] == propertyName && (string)e[2] == metaclass)
						return e[4] as BasicPropertyPerformer;
			foreach (ModelExtensionProvider p in ModelProviders())
				foreach (object[] e in p.PerformerList)
					if ((Performers.PerformerCategory)e[0] == Performers.PerformerCategory.PROPERTY && e[1] == null && (string)e[2] == metaclass)
						return e[4] as BasicPropertyPerformer;
			return null;
		}

		private static Entity End(Entity template, string name)
		{
			string id = template == null ? null : template.getPropertyValue(name);
			int n;
			return id != null && int.TryParse(id, out n) ? ModelAccess.getInstance().findElement(n) as Entity : null;
		}

		internal static bool CanCreate(Entity parent, string metaclass, Entity template)
		{
			object p = FindPerformer(Performers.PerformerCategory.CREATE, metaclass, parent.Metaclass);
			if (p is BasicCreateNodePerformer)
				return ((BasicCreateNodePerformer)p).HostCanCreate(parent, metaclass, template);
			if (p is BasicCreateLinkPerformer)
				return ((BasicCreateLinkPerformer)p).HostCanCreate(parent, metaclass, template, End(template, "Client"), End(template, "Supplier"));
			return false;
		}

		/// <summary>The performer makes the source element; the host makes the model element for it.</summary>
		internal static Entity Create(Entity parent, string metaclass, Entity template)
		{
			object p = FindPerformer(Performers.PerformerCategory.CREATE, metaclass, parent.Metaclass);
			if (p is BasicCreateNodePerformer)
			{
				BasicCreateNodePerformer node = (BasicCreateNodePerformer)p;
				if (!node.HostCanCreate(parent, metaclass, template))
					return null;
				UniqueNameDescriptor und = node.HostCreate(parent, metaclass, template);
				if (und == null)
					return null;
				Entity e = ModelAccess.getInstance().createElement(und, parent, false);
				node.HostBind(e);
				return e;
			}
			if (p is BasicCreateLinkPerformer)
			{
				BasicCreateLinkPerformer link = (BasicCreateLinkPerformer)p;
				Entity source = End(template, "Client"), destination = End(template, "Supplier");
				if (!link.HostCanCreate(parent, metaclass, template, source, destination))
					return null;
				UniqueNameDescriptor und = link.HostCreate(parent, metaclass, template, source, destination);
				if (und == null)
					return null;
				Link e = (Link)ModelAccess.getInstance().createElement(und, parent, true);
				e.Source = source;
				e.Destination = destination;
				link.HostBind(e);
				return e;
			}
			return null;
		}
	}
}
