using System.Windows.Forms;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// A drop-down list of the filters a FilterAndQueryManager holds; it follows the manager's
	/// changes and keeps the selected filter where it can.
	/// </summary>
	public class FilterChooser : ComboBox, FilterAndQueryManagerListener, SizableComponent
	{
		private FilterAndQueryManager m_manager;

		public FilterChooser()
		{
			this.DropDownStyle = ComboBoxStyle.DropDownList;
			this.Width = 200;
		}

		public virtual void setFilterAndQueryManager(FilterAndQueryManager manager)
		{
			if (m_manager != null)
				m_manager.removeFilterAndQueryManagerListener(this);
			m_manager = manager;
			if (m_manager != null)
				m_manager.addFilterAndQueryManagerListener(this);
		}

		/// <summary>
		/// Lists the manager's filters again, keeping the selected one (by name) if it is still
		/// there.
		/// </summary>
		public virtual void resetFromModel()
		{
			com.quavavio.starteam.Filter selected = getSelectedFilter();
			this.BeginUpdate();
			this.Items.Clear();
			if (m_manager != null)
				foreach (com.quavavio.starteam.Filter filter in m_manager.getFilters())
					this.Items.Add(new Entry(filter));
			this.EndUpdate();
			if (selected != null)
				selectFilter(selected);
		}

		public virtual com.quavavio.starteam.Filter getSelectedFilter()
		{
			Entry entry = this.SelectedItem as Entry;
			return entry == null ? null : entry.filter;
		}

		public virtual void selectFilter(com.quavavio.starteam.Filter filter)
		{
			for (int i = 0; i < this.Items.Count; i++)
			{
				com.quavavio.starteam.Filter f = ((Entry) this.Items[i]).filter;
				if (f == filter || (f.getID() == filter.getID() && f.getName().Equals(filter.getName())))
				{
					this.SelectedIndex = i;
					return;
				}
			}
		}

		public virtual void changed(FilterAndQueryManager manager)
		{
			resetFromModel();
		}

		public virtual System.Drawing.Size getPreferredSize()
		{
			return new System.Drawing.Size(200, this.PreferredHeight);
		}

		private class Entry
		{
			public readonly com.quavavio.starteam.Filter filter;

			public Entry(com.quavavio.starteam.Filter filter)
			{
				this.filter = filter;
			}

			public override string ToString()
			{
				return filter.getName();
			}
		}
	}
}
