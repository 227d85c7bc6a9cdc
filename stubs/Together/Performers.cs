// Stand-in for the `Elrevia.Together` host's performer base classes (Elrevia.Together.ModelBasics.*, ModelPerformers.*,
// DiagramClass.ModelPerformers) and its design-model diagram storage (Elrevia.Together.DesignModel.DSModel):
// the virtual members the framework's performers override or call. The bases do the host's default: no value, no child,
// nothing created, nothing changed.
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	/// <summary>Reads and writes the properties of an element shown in the inspector.</summary>
	public abstract class BasicPropertyPerformer
	{
		protected virtual string GetValue(Element element, string propertyName) { return element == null ? null : element.getPropertyValue(propertyName); }

		protected virtual bool CanSetValue(Element element, string propertyName, string propertyValue) { return false; }

		protected virtual Property SetValue(Element element, string propertyName, string propertyValue) { return null; }

		protected virtual bool CanAddProperty(Element element, string propertyName, string propertyValue) { return false; }

		protected virtual Property AddProperty(Element element, string propertyName, string propertyValue) { return null; }

		protected virtual PropertyEnumeration Properties(Element element, string propertyName) { return null; }

		protected virtual IEnumerator propertyNames() { return new ArrayList().GetEnumerator(); }

		// The host's calls into the performer.
		internal string HostGetValue(Element element, string propertyName) { return GetValue(element, propertyName); }

		internal bool HostCanSetValue(Element element, string propertyName, string propertyValue) { return CanSetValue(element, propertyName, propertyValue); }

		internal Property HostSetValue(Element element, string propertyName, string propertyValue) { return SetValue(element, propertyName, propertyValue); }
	}

	/// <summary>Deletes entities.</summary>
	public abstract class BasicDeletePerformer
	{
		protected virtual bool CanDelete(Entity entity) { return false; }

		protected virtual bool Delete(Entity entity) { return false; }

		internal bool HostCanDelete(Entity entity) { return CanDelete(entity); }

		internal bool HostDelete(Entity entity) { return Delete(entity); }
	}

	/// <summary>The ends of links.</summary>
	public abstract class BasicLinkPerformer
	{
		protected virtual string GetSource(Element link) { return null; }

		protected virtual string GetDestination(Element link) { return null; }

		protected virtual bool CanSetParticipants(Entity link, Entity newSource, Entity newDest) { return false; }

		protected virtual bool SetParticipants(Entity link, Entity newSource, Entity newDest) { return false; }
	}

	/// <summary>The child nodes and links of an entity.</summary>
	public abstract class BasicChildEntitiesPerformer
	{
		protected virtual ICollection GetAllChildEntities(Entity parent) { return new ArrayList(); }

		protected virtual ICollection GetChildEntities(Entity parent) { return new ArrayList(); }

		protected virtual ICollection GetChildNodes(Entity parent, bool onlyNew) { return null; }

		protected virtual ICollection GetChildLinks(Entity parent, bool onlyNew) { return null; }

		/// <summary>Ties a model entity to the object it shows.</summary>
		protected virtual void bindModelElement(Entity entity) { }
	}

	/// <summary>Creates links.</summary>
	public abstract class BasicCreateLinkPerformer
	{
		protected virtual bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination) { return parent != null && source != null && destination != null; }

		protected virtual UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination) { return null; }

		protected virtual void bindModelElement(Entity entity) { }

		internal bool HostCanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination) { return CanCreate(parent, childMetaclass, template, source, destination); }

		internal UniqueNameDescriptor HostCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination) { return Create(parent, childMetaclass, template, source, destination); }

		internal void HostBind(Entity entity) { bindModelElement(entity); }
	}

	/// <summary>Creates nodes.</summary>
	public abstract class BasicCreateNodePerformer
	{
		protected virtual bool CanCreate(Entity parent, string childMetaclass, Entity template) { return parent != null; }

		protected virtual UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template) { return null; }

		protected virtual void bindModelElement(Entity entity) { }

		internal bool HostCanCreate(Entity parent, string childMetaclass, Entity template) { return CanCreate(parent, childMetaclass, template); }

		internal UniqueNameDescriptor HostCreate(Entity parent, string childMetaclass, Entity template) { return Create(parent, childMetaclass, template); }

		internal void HostBind(Entity entity) { bindModelElement(entity); }
	}
}

namespace Elrevia.Together.ModelPerformers.Children
{
	using Elrevia.Together.ModelBasics.BasicPerformers;

	/// <summary>The links drawn between entities, by unique-name strings.</summary>
	public class LinksFan
	{
		private readonly ArrayList mLinks = new ArrayList();

		public void addLink(string sourceUin, string destinationUin) { mLinks.Add(new string[] { sourceUin, destinationUin }); }
	}

	/// <summary>Child entities of source-code entities.</summary>
	public abstract class SciChildEntitiesPerformer : BasicChildEntitiesPerformer
	{
		/// <summary>Adds the host's design dependency links of the entity.</summary>
		protected virtual void DetectDesignDependencies(Entity parent, Hashset undSet, LinksFan links, bool onlyNew) { }
	}
}

namespace Elrevia.Together.ModelPerformers.Properties
{
	using Elrevia.Together.ModelBasics.BasicPerformers;

	/// <summary>Properties of source-code elements.</summary>
	public abstract class SciPropertyPerformer : BasicPropertyPerformer
	{
	}
}

namespace Elrevia.Together.DiagramClass.ModelPerformers
{
	using Elrevia.Together.ModelBasics.BasicPerformers;

	/// <summary>Runs after a name was set.</summary>
	public class PostNamePropertyPerformer : BasicPropertyPerformer
	{
		protected virtual void PostSetValue(Element element, string propName, string newValue, string oldValue) { }
	}
}

namespace Elrevia.Together.DesignModel.DSModel
{
	/// <summary>A diagram of the design model.</summary>
	public interface IDSDiagram
	{
		int Id { get; }

		string getProperty(string name);

		void setProperty(string name, string value);
	}

	/// <summary>An element drawn on a diagram.</summary>
	public interface IDSElement
	{
		bool IsShortcut { get; set; }
	}

	/// <summary>The diagrams of the design model.</summary>
	public interface IDSDiagramStorage
	{
		/// <summary>The diagrams of a package, as IDSDiagram.</summary>
		IEnumerator LoadPackageDiagrams(string packagePath, int packageId, object filter);

		IDSDiagram CreateDiagram(int parentId, string name, string metaclass);
	}

	public static class DSDiagramStorageAccess
	{
		private static IDSDiagramStorage sInstance;

		public static IDSDiagramStorage getInstance() { return sInstance; }
	}

	/// <summary>Names the host gives diagrams.</summary>
	public static class DiagramName
	{
		public const string DEFAULT = "default";
	}
}

namespace Elrevia.Together.DesignModel.DSModel.Impl
{
	using Elrevia.Together.DesignModel.DSModel;

	/// <summary>A diagram stored in a file.</summary>
	public class DSDiagram
	{
		public string FileName { get; set; }

		public string CachedFullPath { get; set; }
	}

	/// <summary>The host's diagram store.</summary>
	public class DSDiagramStorageImpl
	{
		private readonly Hashtable mById = new Hashtable();

		public static DSDiagramStorageImpl Instance { get; set; } = new DSDiagramStorageImpl();

		/// <summary>While set, the store does not react to changes of its diagrams' files.</summary>
		public bool DisableNotificationListener { get; set; }

		public object FindById(int id) { return mById[id]; }

		public void Add(int id, object diagram) { mById[id] = diagram; }
	}
}

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.DesignModel.DSModel;

	/// <summary>The reference collections (diagrams) of an entity.</summary>
	public abstract class ChildRefCollectionsPerformer
	{
		protected virtual ICollection GetChildReferenceCollections(Entity parent, bool onlyNew) { return null; }
	}

	/// <summary>Creates diagram references (shortcuts).</summary>
	public abstract class ReferenceCreatePerformer
	{
		protected virtual void AfterReferenceCreate(Element origin, IDSElement referenceDSElement, PropertyMap template) { }
	}

	/// <summary>Properties of diagrams.</summary>
	public abstract class DMDiagramPropertyPerformer : BasicPropertyPerformer
	{
	}

	/// <summary>The unique name of a diagram.</summary>
	public class DesignUniqueNameDescriptorAdapter : UniqueNameDescriptor
	{
		private int mAutoSourceId = -1;

		public DesignUniqueNameDescriptorAdapter(IDSDiagram diagram) : this(diagram, diagram == null ? null : diagram.getProperty("$metaclass"))
		{
		}

		public DesignUniqueNameDescriptorAdapter(IDSDiagram diagram, string metaclass)
			: base(metaclass, diagram == null ? null : diagram.getProperty("$name"))
		{
			if (diagram != null)
				setID(diagram.Id);
		}

		/// <summary>The id of the entity the diagram is made for.</summary>
		public void setAutoSourceId(int id) { mAutoSourceId = id; }
	}
}
