// Stand-in for the `Elrevia.Together` host's OpenAPI3 model and its basic performers (Elrevia.Together.*) that the framework's
// performers build on: property maps, elements, entities, links, unique names, enumerations, the design-model
// diagram storage and the performer base classes. Declarations of the called members; the objects keep plain
// state, the host fills them, and the performers' base members do the host's default (nothing, no value).
using System;
using System.Collections;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{
	using Elrevia.Together.OpenAPI3.Model.Enums;

	/// <summary>Named string properties of a model object.</summary>
	public class PropertyMap
	{
		private readonly Hashtable mProperties = new Hashtable();

		public virtual string getPropertyValue(string name)
		{
			return (string)mProperties[name];
		}

		public virtual void setPropertyValue(string name, string value)
		{
			mProperties[name] = value;
		}
	}

	/// <summary>The unique name of a model object: its metaclass, name, id and language.</summary>
	public class UniqueNameDescriptor
	{
		private string mMetaclass;
		private string mName;
		private int mId = -1;

		public UniqueNameDescriptor(string metaclass, string name)
		{
			mMetaclass = metaclass;
			mName = name;
		}

		public virtual string getMetaclass() { return mMetaclass; }

		public virtual string getName() { return mName; }

		public virtual string getLanguage() { return null; }

		public virtual object getIdentityObject() { return null; }

		/// <summary>The host's id of the object; -1 when it has none.</summary>
		public virtual int getID() { return mId; }

		public void setID(int id) { mId = id; }

		/// <summary>The unique name as one string: metaclass and name.</summary>
		public virtual string getUin() { return getMetaclass() + ":" + getName(); }
	}

	/// <summary>An element of the model: a node, a link, a member. The host reads and writes its properties
	/// through the property performer registered for its metaclass, and keeps them itself when there is none.</summary>
	public class Element : PropertyMap, Elrevia.Together.OpenAPI3.Model.Extension.Cache.PropertyCache
	{
		private Entity mParent;
		private bool mDeleted;

		public UniqueNameDescriptor UniqueName { get; set; }

		public virtual UniqueNameDescriptor getUniqueName() { return UniqueName; }

		public virtual Entity getParent() { return mParent; }

		public void setParent(Entity parent) { mParent = parent; }

		internal string Metaclass { get { return UniqueName == null ? null : UniqueName.getMetaclass(); } }

		public override string getPropertyValue(string name)
		{
			Elrevia.Together.ModelBasics.BasicPerformers.BasicPropertyPerformer p = ModelHost.FindPropertyPerformer(Metaclass, name);
			return p == null ? base.getPropertyValue(name) : p.HostGetValue(this, name);
		}

		public override void setPropertyValue(string name, string value)
		{
			Elrevia.Together.ModelBasics.BasicPerformers.BasicPropertyPerformer p = ModelHost.FindPropertyPerformer(Metaclass, name);
			if (p == null)
				base.setPropertyValue(name, value);
			else if (p.HostCanSetValue(this, name, value))
				p.HostSetValue(this, name, value);
		}

		public virtual bool canDelete()
		{
			Elrevia.Together.ModelBasics.BasicPerformers.BasicDeletePerformer p = ModelHost.FindPerformer(Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerCategory.DELETE, Metaclass, null) as Elrevia.Together.ModelBasics.BasicPerformers.BasicDeletePerformer;
			return p == null ? !mDeleted : p.HostCanDelete(this as Entity);
		}

		public virtual void delete()
		{
			Elrevia.Together.ModelBasics.BasicPerformers.BasicDeletePerformer p = ModelHost.FindPerformer(Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerCategory.DELETE, Metaclass, null) as Elrevia.Together.ModelBasics.BasicPerformers.BasicDeletePerformer;
			if (p == null || p.HostDelete(this as Entity))
				mDeleted = true;
		}

		public virtual bool isDeleted() { return mDeleted; }

		/// <summary>The host reads the values again on the next request; it caches none.</summary>
		public virtual void ClearPropertyCache(string propertyName, bool recursive) { }
	}

	/// <summary>An element with children. Children are made by the create performer registered for the
	/// child's metaclass under the entity's metaclass.</summary>
	public class Entity : Element
	{
		private readonly ArrayList mChildren = new ArrayList();

		public ArrayList Children { get { return mChildren; } }

		public virtual EntityEnumeration childEntities() { return new EntityEnumeration(mChildren); }

		public virtual EntityEnumeration children() { return childEntities(); }

		public virtual bool canCreateChildEntity(string metaclass, Entity template)
		{
			return ModelHost.CanCreate(this, metaclass, template);
		}

		public virtual Entity createChildEntity(string metaclass, Entity template)
		{
			return ModelHost.Create(this, metaclass, template);
		}

		/// <summary>Diagrams are made by a create performer as well; the host knows no other collection.</summary>
		public virtual bool canCreateChildReferenceCollection(string metaclass, ReferenceCollection template)
		{
			return false;
		}
	}

	/// <summary>A link between two entities.</summary>
	public class Link : Entity
	{
		public Entity Source { get; set; }

		public Entity Destination { get; set; }
	}

	/// <summary>A shortcut of an entity on a diagram.</summary>
	public class Reference : Element
	{
		public Entity Entity { get; set; }

		public virtual Entity getEntity() { return Entity; }
	}

	/// <summary>A property value handed back by a performer.</summary>
	public class Property
	{
		public Property(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; private set; }

		public string Value { get; private set; }
	}

	/// <summary>A collection of references (diagram shortcuts) of a container.</summary>
	public class ReferenceCollection : Entity
	{
		public ArrayList References { get; } = new ArrayList();

		public virtual ReferenceEnumeration references() { return new ReferenceEnumeration(References); }
	}

	/// <summary>An entity holding reference collections (a package, a project).</summary>
	public class Container : Entity
	{
		private readonly ArrayList mCollections = new ArrayList();

		public virtual ReferenceCollectionEnumeration childReferenceCollections() { return new ReferenceCollectionEnumeration(mCollections); }
	}

	/// <summary>The host's model: elements by id, refreshes.</summary>
	public class ModelAccess
	{
		private static readonly ModelAccess sInstance = new ModelAccess();
		private readonly Hashtable mElements = new Hashtable();

		public static ModelAccess getInstance() { return sInstance; }

		/// <summary>The element of the given id, or null.</summary>
		public virtual Element findElement(int id) { return (Element)mElements[id]; }

		/// <summary>The element of the given unique-name string, or null.</summary>
		public virtual Element findElement(string uin) { return uin == null ? null : (Element)mElements[uin]; }

		/// <summary>The host records an element under its id and its unique-name string.</summary>
		public void register(Element element)
		{
			UniqueNameDescriptor und = element.getUniqueName();
			mElements[und.getID()] = element;
			mElements[und.getUin()] = element;
		}

		/// <summary>Asks the host to read the entity's children and properties again.</summary>
		public virtual void updateEntity(Entity entity) { }

		public virtual void updateElement(Element element) { }

		/// <summary>Asks the host to read the whole model again.</summary>
		public virtual void ForceTotalUpdate() { }

		/// <summary>A free entity that carries the properties of an element to be made.</summary>
		public virtual Entity createEntityTemplate() { return new Entity(); }

		private int mNextId = 1;

		/// <summary>The host gives a new element its id, its parent and its source object, and records it.</summary>
		public Entity createElement(UniqueNameDescriptor und, Entity parent, bool link)
		{
			Entity e = link ? new Link() : new Entity();
			e.UniqueName = und;
			und.setID(mNextId++);
			e.setParent(parent);
			if (parent != null)
				parent.Children.Add(e);
			register(e);
			Elrevia.Together.Model3.EcoHelper.EcoHelperImpl.BindSourceObject(e, und.getIdentityObject());
			return e;
		}
	}

	/// <summary>The host's metaclass names.</summary>
	public static class Metaclass
	{
		public static bool IsGeneralization(string metaclass) { return metaclass != null && metaclass.IndexOf("Generalization") >= 0; }

		public static bool IsImplementation(string metaclass) { return metaclass != null && metaclass.IndexOf("Implementation") >= 0; }

		public static bool IsPackage(string metaclass) { return metaclass != null && metaclass.IndexOf("Package") >= 0; }
	}
}

namespace Elrevia.Together.OpenAPI3.Model.Utils
{
	using Elrevia.Together.OpenAPI3.Model.Elements;

	public static class ModelSearchHelper
	{
		/// <summary>The nearest parent (or the entity itself when inclusive) of the metaclass, or null.</summary>
		/// <summary>The entity behind an element: itself, or the entity a reference stands for.</summary>
		public static Entity GetEntity(Element element)
		{
			return element is Reference ? ((Reference)element).getEntity() : element as Entity;
		}

		public static Entity FindParentByMetaclass(Entity entity, string metaclass, bool inclusive)
		{
			Entity e = inclusive ? entity : (entity == null ? null : entity.getParent());
			while (e != null)
			{
				UniqueNameDescriptor und = e.getUniqueName();
				if (und != null && und.getMetaclass() == metaclass)
					return e;
				e = e.getParent();
			}
			return null;
		}
	}
}

namespace Elrevia.Together.Model3.EcoHelper
{
	using Elrevia.Together.OpenAPI3.Model.Elements;

	/// <summary>The host's link from model elements to the source objects they show.</summary>
	public static class EcoHelperImpl
	{
		private static readonly Hashtable sSources = new Hashtable();

		/// <summary>The source object the host made the element for, or null.</summary>
		public static object FindSourceObject(Element element) { return element == null ? null : sSources[element]; }

		public static void BindSourceObject(Element element, object source) { sSources[element] = source; }
	}
}

namespace Elrevia.Together.OpenAPI3.Model.Enums
{
	using Elrevia.Together.OpenAPI3.Model.Elements;

	/// <summary>Java-style enumeration over entities.</summary>
	public class EntityEnumeration
	{
		private readonly IEnumerator mItems;
		private bool mHas;

		public EntityEnumeration(ICollection items)
		{
			mItems = items.GetEnumerator();
			mHas = mItems.MoveNext();
		}

		public bool hasMoreElements() { return mHas; }

		public Entity next()
		{
			Entity e = (Entity)mItems.Current;
			mHas = mItems.MoveNext();
			return e;
		}
	}

	/// <summary>Java-style enumeration over elements.</summary>
	public class ElementEnumeration
	{
		private readonly IEnumerator mItems;
		private bool mHas;

		public Element next()
		{
			Element e = (Element)mItems.Current;
			mHas = mItems.MoveNext();
			return e;
		}
	}

	/// <summary>Java-style enumeration over references.</summary>
	public class ReferenceEnumeration
	{
		private readonly IEnumerator mItems;
		private bool mHas;

		public ReferenceEnumeration(ICollection items)
		{
			mItems = items.GetEnumerator();
			mHas = mItems.MoveNext();
		}

		public bool hasMoreElements() { return mHas; }

		public Reference next()
		{
			Reference e = (Reference)mItems.Current;
			mHas = mItems.MoveNext();
			return e;
		}
	}

	/// <summary>Java-style enumeration over reference collections.</summary>
	public class ReferenceCollectionEnumeration
	{
		private readonly IEnumerator mItems;
		private bool mHas;

		public ReferenceCollectionEnumeration(ICollection items)
		{
			mItems = items.GetEnumerator();
			mHas = mItems.MoveNext();
		}

		public bool hasMoreElements() { return mHas; }

		public ReferenceCollection next()
		{
			ReferenceCollection e = (ReferenceCollection)mItems.Current;
			mHas = mItems.MoveNext();
			return e;
		}
	}

	/// <summary>Java-style enumeration over property values.</summary>
	public class PropertyEnumeration
	{
		private readonly IEnumerator mItems;
		private bool mHas;

		public PropertyEnumeration(ICollection items)
		{
			mItems = items.GetEnumerator();
			mHas = mItems.MoveNext();
		}

		public object next()
		{
			object e = mItems.Current;
			mHas = mItems.MoveNext();
			return e;
		}
	}
}

namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums
{
	using Elrevia.Together.OpenAPI3.Model.Enums;

	public static class EnumerationConverter
	{
		public static PropertyEnumeration CreatePropertyEnumeration(ICollection values) { return new PropertyEnumeration(values); }
	}
}

namespace Elrevia.Together.OpenAPI3.Model.Utils.Properties
{
	using Elrevia.Together.OpenAPI3.Model.Elements;

	/// <summary>A property of an element, as a performer returns it.</summary>
	public class PropertyAdapter : Property
	{
		public PropertyAdapter(string name, string value, Element element) : base(name, value)
		{
			Element = element;
		}

		public Element Element { get; private set; }

		public string getValue() { return Value; }
	}

	public class AttributeAdapter
	{
	}
}

namespace Elrevia.Together.OpenAPI3.Model.Extension.Cache
{
	/// <summary>An element that caches its property values.</summary>
	public interface PropertyCache
	{
		/// <summary>Drops the cached value of a property (all when null), of the children too when recursive.</summary>
		void ClearPropertyCache(string propertyName, bool recursive);
	}
}

namespace Elrevia.Together.OpenAPI3.Model.Utils.UniqueName
{
	using Elrevia.Together.OpenAPI3.Model.Elements;

	public class UniqueNameDescriptorAdapter : UniqueNameDescriptor
	{
		public UniqueNameDescriptorAdapter(string metaclass, string name) : base(metaclass, name)
		{
		}
	}
}

namespace Elrevia.Together.OpenAPI3.IDECore.Project
{
	/// <summary>A project open in the host.</summary>
	public interface IIdeProject
	{
		string Name { get; }

		string Path { get; }

		void IncludeFolder(string folder);

		void ExcludeFolder(string folder);
	}

	/// <summary>The projects open together.</summary>
	public interface IIdeGroup
	{
		IIdeProject GetProject(string name);
	}

	public interface IProjectManager
	{
		IIdeGroup IdeGroup { get; }
	}

	public static class ProjectManagerAccess
	{
		/// <summary>The host's project manager; set by the host.</summary>
		public static IProjectManager Instance { get; set; }
	}
}

namespace Elrevia.Together.OpenAPI3.IDECore
{
	using Elrevia.Together.OpenAPI3.IDECore.Project;

	public static class IdeCoreAccess
	{
		public static IProjectManager ProjectManager { get { return ProjectManagerAccess.Instance; } }
	}
}

namespace Elrevia.Together.OpenAPI3.SCI
{
	using Elrevia.SCI;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	/// <summary>The host's bridge between model entities and source elements.</summary>
	public interface ISciHelper
	{
		/// <summary>The source project of a project entity.</summary>
		SciProject FindSciProject(Entity entity);

		/// <summary>The unique-name string of a source element.</summary>
		string getUin(SciElement element);

		/// <summary>The full name of the source element behind an entity.</summary>
		string GetElementFQN(Entity entity);

		/// <summary>The model element of the class of the given full name, seen from the context element; null when none.</summary>
		Element FindClassByFQName(string name, Element context);
	}

	/// <summary>The host's bridge: a project entity stands for the source project bound to it.</summary>
	public class SciHelperImpl : ISciHelper
	{
		public SciProject FindSciProject(Entity entity)
		{
			Entity project = Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			return Elrevia.Together.Model3.EcoHelper.EcoHelperImpl.FindSourceObject(project) as SciProject;
		}

		public string getUin(SciElement element)
		{
			return element == null ? null : "Project:" + (element.QualifiedName ?? element.Name);
		}

		public string GetElementFQN(Entity entity)
		{
			SciElement e = Elrevia.Together.Model3.EcoHelper.EcoHelperImpl.FindSourceObject(entity) as SciElement;
			return e != null ? e.QualifiedName : (entity == null || entity.getUniqueName() == null ? null : entity.getUniqueName().getName());
		}

		public Element FindClassByFQName(string name, Element context)
		{
			return ModelAccess.getInstance().findElement("ecosource:" + name);
		}
	}

	public static class SciHelperAccess
	{
		/// <summary>Set by the host.</summary>
		public static ISciHelper SciHelper { get; set; } = new SciHelperImpl();
	}
}

namespace Elrevia.Together.InternalAPI.Util
{
	/// <summary>A set keeping the order items were added in.</summary>
	public class Hashset : ICollection
	{
		private readonly ArrayList mItems = new ArrayList();
		private readonly Hashtable mIndex = new Hashtable();

		public bool Add(object item)
		{
			if (item == null || mIndex.ContainsKey(item))
				return false;
			mIndex[item] = item;
			mItems.Add(item);
			return true;
		}

		public bool Contains(object item) { return item != null && mIndex.ContainsKey(item); }

		public void Remove(object item)
		{
			if (item != null && mIndex.ContainsKey(item))
			{
				mIndex.Remove(item);
				mItems.Remove(item);
			}
		}

		public void Clear() { mItems.Clear(); mIndex.Clear(); }

		public int Count { get { return mItems.Count; } }

		public bool IsSynchronized { get { return false; } }

		public object SyncRoot { get { return this; } }

		public void CopyTo(Array array, int index) { mItems.CopyTo(array, index); }

		public IEnumerator GetEnumerator() { return mItems.GetEnumerator(); }
	}
}
