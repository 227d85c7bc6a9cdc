using System;
using System.Drawing;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// The options tab of one item component (change requests, tasks, topics, requirements):
	/// whether and how often to check for new items, and whether an item is locked while it is
	/// edited and unlocked after.
	/// </summary>
	public abstract class PersonalOptionsItem : FormLayoutPanel
	{
		private PersonalOptionCheckBox m_checkNew;
		private PersonalOptionIntegerField m_interval;
		private PersonalOptionCheckBox m_lockOnEdit;
		private PersonalOptionCheckBox m_clearLock;
		private java.util.Vector m_controls = new java.util.Vector();

		public PersonalOptionsItem() : base()
		{
			string component = getComponentOptionName();
			m_checkNew = addCheckBox("checkNew", component + "::Check New Item Activated", false);
			m_interval = new PersonalOptionIntegerField("interval", component + "::Check New Item Interval", 1, 1440, 5, 60);
			m_lockOnEdit = addCheckBox("lockOnEdit", component + "::Lock Item On Edit", false);
			m_clearLock = addCheckBox("clearLock", component + "::Clear Item Lock After Edit", false);
			m_controls.addElement(m_interval);
			this.Controls.Add(m_interval);
			m_checkNew.CheckedChanged += new EventHandler(this.checkNewChanged);
			this.Name = getTypeDisplayName();
			setConstraints("checkNew.left=form.left+6,checkNew.top=form.top+6,interval.left=checkNew.right+6,interval.top=checkNew.top,lockOnEdit.left=form.left+6,lockOnEdit.top=checkNew.bottom+12,clearLock.left=form.left+6,clearLock.top=lockOnEdit.bottom+6");
		}

		/// <summary>
		/// A check box labelled with the part of its option key after "::".
		/// </summary>
		protected PersonalOptionCheckBox addCheckBox(string name, string optionKey, bool defaultValue)
		{
			string text = optionKey.Substring(optionKey.IndexOf("::") + 2);
			PersonalOptionCheckBox box = new PersonalOptionCheckBox(name, new ActionInfo(text, null), optionKey, defaultValue);
			box.AutoSize = true;
			m_controls.addElement(box);
			this.Controls.Add(box);
			return box;
		}

		protected abstract Image getSysTrayImage();

		protected abstract String getTypeDisplayName();

		protected abstract String getComponentOptionName();

		public virtual void setManager(PersonalOptionsManager manager)
		{
			if (manager == null)
				return;
			for (int i = 0; i < m_controls.size(); i++)
				manager.addControl((PersonalOptionControl) m_controls.elementAt(i));
		}

		private void checkNewChanged(object sender, EventArgs e)
		{
			fixEnablement();
		}

		/// <summary>
		/// The interval is editable only while checking for new items is on.
		/// </summary>
		public virtual void fixEnablement()
		{
			m_interval.Enabled = m_checkNew.Checked;
		}
	}
}
