using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Lists the queries of an item type (public and personal) to pick one; OK is enabled while
	/// one is picked.
	/// </summary>
	public class SelectByQueryComponent : UserControl, InputValidator, OkEnabler
	{
		private ListBox m_list = new ListBox();
		private java.util.Vector m_listeners = new java.util.Vector();

		public SelectByQueryComponent()
		{
			m_list.Dock = DockStyle.Fill;
			m_list.SelectedIndexChanged += new EventHandler(this.selectionChanged);
			this.Controls.Add(m_list);
			this.Size = new System.Drawing.Size(300, 240);
		}

		public virtual void setType(com.quavavio.starteam.Type type)
		{
			// Clearing first stops repeated calls from piling up entries. The new list has no
			// selection, so listeners then hear that OK is off.
			m_list.Items.Clear();
			foreach (com.quavavio.starteam.QueryInfo query in SelectByQueryModel.getAllQueries(type))
				m_list.Items.Add(new Entry(query));
			fireEnabled();
		}

		public virtual com.quavavio.starteam.QueryInfo getQuery()
		{
			Entry entry = m_list.SelectedItem as Entry;
			// This is null while nothing is selected, which is when OK is disabled.
			return entry == null ? null : entry.query;
		}

		public virtual string getDialogTitle()
		{
			return Res.getString(ResIDs.SELECT_QUERY_DIALOG_TITLE);
		}

		public virtual bool isValidInput()
		{
			return getQuery() != null;
		}

		public virtual void addOkEnablerListener(OkEnablerListener l)
		{
			m_listeners.addElement(l);
			// A new listener gets the current state at once.
			l.setOKEnabled(getQuery() != null);
		}

		public virtual void removeOkEnablerListener(OkEnablerListener l)
		{
			m_listeners.removeElement(l);
		}

		private void selectionChanged(object sender, EventArgs e)
		{
			fireEnabled();
		}

		private void fireEnabled()
		{
			for (int i = 0; i < m_listeners.size(); i++)
				((OkEnablerListener) m_listeners.elementAt(i)).setOKEnabled(getQuery() != null);
		}

		/// <summary>
		/// This wraps a query so the list shows its name through ToString and getQuery gets the
		/// query back.
		/// </summary>
		private class Entry
		{
			public readonly com.quavavio.starteam.QueryInfo query;

			public Entry(com.quavavio.starteam.QueryInfo query)
			{
				this.query = query;
			}

			public override string ToString()
			{
				return query.getName();
			}
		}
	}
}
