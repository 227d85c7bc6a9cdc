// Stand-in for the VCL.NET design-time library's property editors (Elrevia.Vcl.Design: DesignIntf/DesignEditors):
// IProperty, TPropertyEditor and its string and component descendants, as the Object Inspector of the IDE
// host uses them. They read and write the edited property by reflection.
using System;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Design
{
	/// <summary>How the Object Inspector offers a property (Delphi's set of TPropertyAttribute).</summary>
	[Flags]
	public enum TPropertyAttributes
	{
		paValueList = 0x1,
		paDialog = 0x4,
		paMultiSelect = 0x8,
		paSortList = 0x20,
		paRevertable = 0x80
	}

	/// <summary>A property editor as the designer sees it.</summary>
	public interface IProperty
	{
		TPropertyAttributes GetAttributes();
		string GetName();
		string GetValue();
		void SetValue(string Value);
		void GetValues(TGetStrProc Proc);
		void Edit();
	}

	/// <summary>The designer's lookups of the components on the form being designed.</summary>
	public interface IDesigner60
	{
		/// <summary>The component of that name on the form, or null.</summary>
		Component GetComponent(string Name);

		/// <summary>Passes the name of each component on the form that is of the given type to Proc.</summary>
		void GetComponentNames(Type TypeData, TGetStrProc Proc);
	}

	/// <summary>Edits one property of the PropCount selected components.</summary>
	public class TPropertyEditor : IProperty
	{
		private readonly IDesigner FDesigner;
		private readonly int FPropCount;
		private readonly object[] FInstances;
		private readonly PropertyInfo[] FPropInfos;

		public TPropertyEditor([System.Runtime.InteropServices.In] IDesigner ADesigner, int APropCount)
		{
			FDesigner = ADesigner;
			FPropCount = APropCount;
			FInstances = new object[APropCount];
			FPropInfos = new PropertyInfo[APropCount];
		}

		public IDesigner Designer { get { return FDesigner; } }

		public int PropCount { get { return FPropCount; } }

		/// <summary>Set by the designer for each selected component before the editor is used.</summary>
		public void SetPropEntry(int Index, object AInstance, PropertyInfo APropInfo)
		{
			FInstances[Index] = AInstance;
			FPropInfos[Index] = APropInfo;
		}

		/// <summary>The Index-th selected component (or persistent, e.g. a collection item).</summary>
		public object GetComponent(int Index)
		{
			return FInstances[Index];
		}

		public Type GetPropType()
		{
			return FPropInfos[0] == null ? null : FPropInfos[0].PropertyType;
		}

		public virtual TPropertyAttributes GetAttributes()
		{
			return TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
		}

		public virtual string GetName()
		{
			return FPropInfos[0] == null ? "" : FPropInfos[0].Name;
		}

		public virtual string GetValue()
		{
			object value = GetPropValue();
			return value == null ? "" : value.ToString();
		}

		/// <summary>The property's value on the first selected component.</summary>
		protected internal object GetPropValue()
		{
			return FPropInfos[0].GetValue(FInstances[0], null);
		}

		public virtual void SetValue(string Value)
		{
		}

		public virtual void GetValues(TGetStrProc Proc)
		{
		}

		/// <summary>Without a dialog of its own, a value-list property steps to the value after the current one.</summary>
		public virtual void Edit()
		{
			if ((GetAttributes() & TPropertyAttributes.paValueList) == 0)
				return;
			System.Collections.Generic.List<string> values = new System.Collections.Generic.List<string>();
			GetValues(delegate(string S) { values.Add(S); });
			if (values.Count == 0)
				return;
			int index = values.IndexOf(GetValue());
			SetValue(values[(index + 1) % values.Count]);
		}

		/// <summary>Writes Value to the property of every selected component and tells the designer.</summary>
		protected internal void SetPropValue(object Value)
		{
			for (int i = 0; i < FPropCount; i++)
				FPropInfos[i].SetValue(FInstances[i], Value, null);
			if (FDesigner != null)
				FDesigner.Modified();
		}
	}

	/// <summary>Edits a string property.</summary>
	public class TStringProperty : TPropertyEditor
	{
		public TStringProperty([System.Runtime.InteropServices.In] IDesigner ADesigner, int APropCount)
			: base(ADesigner, APropCount)
		{
		}

		public override TPropertyAttributes GetAttributes()
		{
			return TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
		}

		public override void SetValue(string Value)
		{
			SetPropValue(Value);
		}
	}

	/// <summary>Edits a property that refers to another component of the form, by its name.</summary>
	public class TComponentProperty : TPropertyEditor
	{
		public TComponentProperty([System.Runtime.InteropServices.In] IDesigner ADesigner, int APropCount)
			: base(ADesigner, APropCount)
		{
		}

		public override TPropertyAttributes GetAttributes()
		{
			return TPropertyAttributes.paMultiSelect | TPropertyAttributes.paValueList | TPropertyAttributes.paSortList | TPropertyAttributes.paRevertable;
		}

		public override string GetValue()
		{
			Component value = GetPropValue() as Component;
			return value == null || value.Site == null ? "" : value.Site.Name;
		}

		/// <summary>The names of the form's components that the property can hold.</summary>
		public override void GetValues(TGetStrProc Proc)
		{
			IDesigner60 designer = Designer as IDesigner60;
			if (designer != null)
				designer.GetComponentNames(GetPropType(), Proc);
		}

		public override void SetValue(string Value)
		{
			IDesigner60 designer = Designer as IDesigner60;
			Component component = string.IsNullOrEmpty(Value) || designer == null ? null : designer.GetComponent(Value);
			if (!string.IsNullOrEmpty(Value) && component == null)
				throw new ArgumentException(Value);
			SetPropValue(component);
		}
	}
}
