/*
 * Exposes one item property as a read-only data-binding column named after that property. GetValue
 * turns an Item row into a CellValue through ItemListSortCollection.createCellValue, passing a
 * null group/sort info. It returns null for null or non-Item rows. SetValue and ResetValue do
 * nothing.
 */
using System;
using System.ComponentModel;
using com.elrevia.starteam.gui.model.sort;
using com.quavavio.starteam;
using ItemListSortCollection = com.elrevia.starteam.gui.model.sort.ItemListSortCollection;

namespace com.elrevia.starteam.gui
{
	public class ItemPropertyDescriptor : PropertyDescriptor
	{
		Property m_prop;
		GroupSortInfo m_info;

		/// <summary>
		/// A column named after the property; its cells carry no group/sort info.
		/// </summary>
		public ItemPropertyDescriptor(Property prop) : base(prop.getName(), null)
		{
			m_prop = prop;
			m_info = null;
		}

		public override System.Boolean CanResetValue(System.Object o)
		{
			return false;
		}

		public override System.Boolean ShouldSerializeValue(System.Object o)
		{
			return false;
		}

		public override System.Object GetValue(System.Object o)
		{
			if (o == null)
				return null;

			if (o is Item)
			{
				Item item = (Item)o;
				return ItemListSortCollection.createCellValue(item, m_info, m_prop);
			}

			return null;
		}

		public override void SetValue(System.Object o, System.Object v)
		{
			// NA
		}

		public override void ResetValue(System.Object o)
		{
			// NA
		}

		public override System.Type ComponentType
		{
			// This is typeof(object), so the descriptor does not restrict the component type.
			get { return new Object().GetType(); }
		}

		public Property getProperty()
		{
			return m_prop;
		}

		public override System.Type PropertyType
		{
			get { return typeof(CellValue); }
		}

		public override System.Boolean IsReadOnly
		{
			get { return true; }
		}
	}
}
