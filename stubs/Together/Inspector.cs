// Stand-in for the `Elrevia.Together` host's inspector (Elrevia.Together.OpenAPI3.Inspector, .Inspector.Basics), the
// property extension provider of a module (Elrevia.Together.OpenAPI3.ModuleManager.Basics) and the Studio side's
// editor customizers (Elrevia.Studio.Together.Property.Cusomizer): property factories make the properties of an
// element; a property reads and writes its value through the element; editors are found by id among the loaded
// modules' editors. Declarations of the called members, plain state.
using System;
using System.Collections;
using System.Drawing.Design;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector.Basics;

namespace Elrevia.Together.OpenAPI3.Inspector
{
	public enum PropertyEditorType
	{
		InPlace,
		ExternalModal,
	}

	/// <summary>What the inspector shows of a property: id, name of the value, editor id, category, texts.</summary>
	public interface IPropertyDescriptor
	{
		string Id { get; }

		string PropertyName { get; }

		string EditorId { get; }

		string CategoryId { get; }

		string DisplayName { get; }

		string Description { get; }
	}

	/// <summary>A property of an element in the inspector.</summary>
	public interface IProperty
	{
		IPropertyDescriptor Descriptor { get; }

		string Value { get; set; }

		/// <summary>The editor of the descriptor's editor id, null for the default editor.</summary>
		PropertyEditor Editor { get; }

		IProperty[] GetChildProperties();
	}

	public interface IPropertyValidator
	{
		bool CanSetValue(string value);
	}

	/// <summary>An editor that runs outside the inspector and gives back the new value (null: no change).</summary>
	public interface IExternalPropertyEditor
	{
		string EditValue(string value);
	}
}

namespace Elrevia.Together.OpenAPI3.Inspector.Basics
{
	using Elrevia.Together.OpenAPI3.Inspector;

	public class Category
	{
		public Category(string id, string name, string description)
		{
			Id = id;
			Name = name;
			Description = description;
		}

		public string Id { get; private set; }

		public string Name { get; private set; }

		public string Description { get; private set; }
	}

	/// <summary>An editor of property values, known by its id.</summary>
	public class PropertyEditor
	{
		public PropertyEditor(string id, PropertyEditorType type)
		{
			Id = id;
			Type = type;
		}

		public string Id { get; private set; }

		public PropertyEditorType Type { get; private set; }

		public virtual IPropertyValidator Validator { get { return null; } }
	}

	/// <summary>A drop-down of stored values, each shown by its text.</summary>
	public class ComboBoxEditor : PropertyEditor
	{
		private readonly ArrayList mValues = new ArrayList();
		private readonly ArrayList mTexts = new ArrayList();

		public ComboBoxEditor(string id, bool exclusive) : base(id, PropertyEditorType.InPlace)
		{
			Exclusive = exclusive;
		}

		public bool Exclusive { get; private set; }

		/// <summary>Rows of {stored value, text}; the texts are taken as they are.</summary>
		protected void SetValues(string[,] values)
		{
			SetValues(values, null);
		}

		/// <summary>Rows of {stored value, resource key of the text}.</summary>
		protected void SetValues(string[,] values, IResProvider resources)
		{
			mValues.Clear();
			mTexts.Clear();
			for (int i = 0; i < values.GetLength(0); i++)
			{
				mValues.Add(values[i, 0]);
				mTexts.Add(resources == null ? values[i, 1] : resources.GetString(values[i, 1]));
			}
		}

		/// <summary>The stored value of a chosen text; an exclusive editor takes no other text.</summary>
		public string ToValue(string text)
		{
			int i = mTexts.IndexOf(text);
			return i >= 0 ? (string)mValues[i] : (Exclusive ? null : text);
		}
	}

	/// <summary>Makes the property of an element under a descriptor.</summary>
	public class PropertyFactory : IPropertyDescriptor
	{
		public PropertyFactory(string id, string propertyName, string categoryId, string displayName, string description)
			: this(id, propertyName, null, categoryId, displayName, description)
		{
		}

		public PropertyFactory(string id, string propertyName, string editorId, string categoryId, string displayName, string description)
		{
			Id = id;
			PropertyName = propertyName;
			EditorId = editorId;
			CategoryId = categoryId;
			DisplayName = displayName;
			Description = description;
		}

		public string Id { get; private set; }

		public string PropertyName { get; private set; }

		public string EditorId { get; private set; }

		public string CategoryId { get; private set; }

		public string DisplayName { get; private set; }

		public string Description { get; private set; }

		public virtual IProperty CreateProperty(Element element)
		{
			return new InspectorProperty(this, element, PropertyName);
		}
	}

	/// <summary>A property whose value is the element's property of that name.</summary>
	public class InspectorProperty : IProperty
	{
		private readonly IPropertyDescriptor mDescriptor;
		private readonly Element mElement;
		private readonly string mPropertyName;

		public InspectorProperty(IPropertyDescriptor descriptor, Element element, string propertyName)
		{
			mDescriptor = descriptor;
			mElement = element;
			mPropertyName = propertyName;
		}

		public IPropertyDescriptor Descriptor { get { return mDescriptor; } }

		protected Element ModelElement { get { return mElement; } }

		/// <summary>A value the editor's validator refuses is not set.</summary>
		public virtual string Value
		{
			get { return mElement.getPropertyValue(mPropertyName); }
			set
			{
				PropertyEditor editor = Editor;
				if (editor != null && editor.Validator != null && !editor.Validator.CanSetValue(value))
					return;
				mElement.setPropertyValue(mPropertyName, value);
			}
		}

		public PropertyEditor Editor
		{
			get { return mDescriptor == null ? null : Elrevia.Together.OpenAPI3.ModuleManager.Basics.PropertyExtensionProvider.FindEditor(mDescriptor.EditorId); }
		}

		public virtual IProperty[] GetChildProperties() { return new IProperty[0]; }
	}
}

namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
	using Elrevia.Together.OpenAPI3.Inspector;
	using Elrevia.Together.OpenAPI3.ModuleManager;

	/// <summary>The inspector extensions of a module: categories, editors, property factories and the
	/// property lists of each metaclass (and language).</summary>
	public class PropertyExtensionProvider
	{
		public ArrayList Categories { get; } = new ArrayList();

		public Hashtable Editors { get; } = new Hashtable();

		public Hashtable Factories { get; } = new Hashtable();

		/// <summary>"metaclass" or "metaclass|language" to the property ids.</summary>
		public Hashtable PropertyInfos { get; } = new Hashtable();

		protected void AddCategory(Category category) { Categories.Add(category); }

		protected void AddPropertyEditor(PropertyEditor editor) { Editors[editor.Id] = editor; }

		protected void AddPropertyFactory(PropertyFactory factory) { Factories[factory.Id] = factory; }

		protected void AddPropertyInfo(string[] ids, string metaclass) { PropertyInfos[metaclass] = ids; }

		protected void AddPropertyInfo(string[] ids, string metaclass, string language) { PropertyInfos[metaclass + "|" + language] = ids; }

		/// <summary>The property of the factory id for the element, or null when no factory has that id.</summary>
		public IProperty CreateProperty(string id, Element element)
		{
			PropertyFactory f = (PropertyFactory)Factories[id];
			return f == null ? null : f.CreateProperty(element);
		}

		private static IEnumerable Providers()
		{
			ArrayList res = new ArrayList();
			foreach (BaseModule m in ModuleManagerAccess.Manager.Modules)
			{
				ArrayList list = (ArrayList)m.ExtensionProviders["Module.ExtType.Property"];
				if (list != null)
					res.AddRange(list);
			}
			return res;
		}

		/// <summary>The editor of the id among the loaded modules' editors; null for the host's own editors.</summary>
		public static PropertyEditor FindEditor(string id)
		{
			if (id == null)
				return null;
			foreach (PropertyExtensionProvider p in Providers())
				if (p.Editors.ContainsKey(id))
					return (PropertyEditor)p.Editors[id];
			return null;
		}
	}
}

namespace Elrevia.Studio.Together.Property.Cusomizer
{
	using Elrevia.Together.OpenAPI3.Inspector;

	/// <summary>Gives the property grid's editor of an inspector property; false when it has none for it.</summary>
	public interface IEditorCustomizer
	{
		bool GetEditor(IProperty property, out UITypeEditor editor);
	}

	public class PropertyCustomizerFactory
	{
		public static PropertyCustomizerFactory Instance { get; } = new PropertyCustomizerFactory();

		public ArrayList Customizers { get; } = new ArrayList();

		public void AddEditorCustomizer(IEditorCustomizer customizer)
		{
			if (!Customizers.Contains(customizer))
				Customizers.Add(customizer);
		}
	}
}
