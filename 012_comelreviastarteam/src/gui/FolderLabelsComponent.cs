using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// The labels of a folder's view that are attached to the folder.
	/// </summary>
	public class FolderLabelsComponent : UserControl
	{
		private LabelTable m_table = new LabelTable();

		public FolderLabelsComponent()
		{
			m_table.Dock = DockStyle.Fill;
			m_table.setShowTypeColumn(true);
			m_table.setShowViewLabels(true);
			m_table.setShowRevisionLabels(true);
			this.Controls.Add(m_table);
			this.Size = new System.Drawing.Size(400, 240);
		}

		public virtual void setFolder(com.quavavio.starteam.Folder folder)
		{
			java.util.Vector attached = new java.util.Vector();
			// Each label is asked about this one item; a nonempty answer means the label is
			// attached.
			int[] ids = new int[] { folder.getItemID() };
			// Every label of the view is checked, view and revision labels alike, which is why the
			// table shows both kinds.
			foreach (com.quavavio.starteam.Label label in folder.getView().fetchAllLabels())
				if (label.getLabeledItemIDs(ids).Length > 0)
					attached.addElement(label);
			com.quavavio.starteam.Label[] labels = new com.quavavio.starteam.Label[attached.size()];
			attached.copyInto(labels);
			m_table.setLabels(labels);
		}
	}
}
