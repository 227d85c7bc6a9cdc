// Stand-in for the VCL.NET design-time library's component editors and registration (Elrevia.Vcl.Design:
// DesignIntf/DesignEditors): TComponentEditor, TDefaultEditor, and the DesignIntf unit where packages
// register their component editors, property editors and property categories for the IDE host to look up.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Vcl.Design.Units;

namespace Elrevia.Vcl.Design
{
	/// <summary>The designer's editor of a component: its verbs (context menu) and its double-click.</summary>
	public class TComponentEditor
	{
		private readonly Component FComponent;
		private readonly IDesigner FDesigner;

		public TComponentEditor(Component AComponent, IDesigner ADesigner)
		{
			FComponent = AComponent;
			FDesigner = ADesigner;
		}

		public Component Component { get { return FComponent; } }

		public IDesigner Designer { get { return FDesigner; } }

		public Component GetComponent()
		{
			return FComponent;
		}

		/// <summary>Double-click: runs the first verb.</summary>
		public virtual void Edit()
		{
			if (GetVerbCount() > 0)
				ExecuteVerb(0);
		}

		public virtual void ExecuteVerb(int Index)
		{
		}

		public virtual string GetVerb(int Index)
		{
			return "";
		}

		public virtual int GetVerbCount()
		{
			return 0;
		}
	}

	/// <summary>Double-click offers each property of the component to EditProperty until one of them stops the search.</summary>
	public class TDefaultEditor : TComponentEditor
	{
		public TDefaultEditor(Component AComponent, IDesigner ADesigner)
			: base(AComponent, ADesigner)
		{
		}

		protected internal virtual void EditProperty([System.Runtime.InteropServices.In] IProperty PropertyEditor, ref bool Continue)
		{
		}

		public override void Edit()
		{
			bool continueSearch = true;
			foreach (PropertyInfo info in Component.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
			{
				if (!info.CanRead || info.GetIndexParameters().Length != 0)
					continue;
				EditProperty(DesignIntf.CreatePropertyEditor(Designer, Component, info), ref continueSearch);
				if (!continueSearch)
					break;
			}
		}
	}
}

namespace Elrevia.Vcl.Design.Units
{
	/// <summary>The DesignIntf unit: the registrations of the design-time packages.</summary>
	public static class DesignIntf
	{
		private sealed class TComponentEditorEntry
		{
			public Type ComponentClass;
			public Type EditorClass;
		}

		private sealed class TPropertyEditorEntry
		{
			public Type PropertyType;
			public Type ComponentClass;
			public string PropertyName;
			public Type EditorClass;
		}

		private static readonly List<TComponentEditorEntry> ComponentEditors = new List<TComponentEditorEntry>();
		private static readonly List<TPropertyEditorEntry> PropertyEditors = new List<TPropertyEditorEntry>();
		private static readonly Dictionary<string, string> PropertyCategories = new Dictionary<string, string>();

		/// <summary>Editor class (constructed from the component and the designer) for components of ComponentClass and its descendants.</summary>
		public static void RegisterComponentEditor(Type ComponentClass, Type ComponentEditor)
		{
			lock (ComponentEditors)
				ComponentEditors.Add(new TComponentEditorEntry { ComponentClass = ComponentClass, EditorClass = ComponentEditor });
		}

		/// <summary>Editor class (constructed from the designer and the count of selected components) for properties of
		/// PropertyType, on ComponentClass (null: any) and named PropertyName (empty: any name).</summary>
		public static void RegisterPropertyEditor(Type PropertyType, Type ComponentClass, string PropertyName, Type EditorClass)
		{
			lock (PropertyEditors)
				PropertyEditors.Add(new TPropertyEditorEntry { PropertyType = PropertyType, ComponentClass = ComponentClass, PropertyName = PropertyName, EditorClass = EditorClass });
		}

		/// <summary>Puts the properties of these names into the Object Inspector's category CategoryName.</summary>
		public static void RegisterPropertiesInCategory(string CategoryName, object[] Filters)
		{
			lock (PropertyCategories)
				foreach (object filter in Filters)
					PropertyCategories[Convert.ToString(filter)] = CategoryName;
		}

		/// <summary>The editor of one property of one component: the latest registration that fits, else the plain editor of its kind.</summary>
		public static IProperty CreatePropertyEditor(IDesigner ADesigner, object AInstance, PropertyInfo APropInfo)
		{
			Type editorClass = null;
			lock (PropertyEditors)
				for (int i = PropertyEditors.Count - 1; i >= 0 && editorClass == null; i--)
				{
					TPropertyEditorEntry entry = PropertyEditors[i];
					if (entry.PropertyType.IsAssignableFrom(APropInfo.PropertyType)
						&& (entry.ComponentClass == null || entry.ComponentClass.IsInstanceOfType(AInstance))
						&& (string.IsNullOrEmpty(entry.PropertyName) || string.Equals(entry.PropertyName, APropInfo.Name, StringComparison.OrdinalIgnoreCase)))
						editorClass = entry.EditorClass;
				}
			if (editorClass == null)
				editorClass = APropInfo.PropertyType == typeof(string) ? typeof(TStringProperty)
					: typeof(Component).IsAssignableFrom(APropInfo.PropertyType) ? typeof(TComponentProperty) : typeof(TPropertyEditor);
			TPropertyEditor editor = (TPropertyEditor) Activator.CreateInstance(editorClass, ADesigner, 1);
			editor.SetPropEntry(0, AInstance, APropInfo);
			return editor;
		}
	}

	/// <summary>The DesignEditors unit (its classes are in Elrevia.Vcl.Design).</summary>
	public static class DesignEditors
	{
	}
}
