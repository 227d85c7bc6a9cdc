/*
 * Describes one table column to the grid as a read-only string property: GetValue returns the
 * column's display text for a row object, and resetting, setting and serializing do nothing.
 */
using System.Windows.Forms;
using System;
using System.ComponentModel;

using com.elrevia.starteam.gui.model;
using java.lang;

namespace com.elrevia.starteam.gui
{
	public partial class TableColumnDescriptor : PropertyDescriptor
	{
		private ITableColumn m_col;
		
		public override bool CanResetValue(System.Object o)
		{
			return false;
		}

		public override bool ShouldSerializeValue(System.Object o)
		{
			return false;
		}

		public override System.Object GetValue(System.Object o)
		{
			return m_col.getDisplayValue(o);
		}

		public override void SetValue(System.Object o,System.Object v)
		{
		}

		public override void ResetValue(System.Object o)
		{
		}

		/// <summary>
		/// Reports object as the component type and string as the property type.
		/// </summary>
		public override System.Type ComponentType
		{
			get { return java.lang.Class.ToType(java.lang.Class.FromType(typeof(System.Object))); }
		}

		public override System.Type PropertyType
		{
			get { return java.lang.Class.ToType(java.lang.Class.FromType(typeof(System.String))); }
		}

		public override bool IsReadOnly
		{
			get { return true; }
		}
	}
}
