using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// A table of a view's labels (view labels, revision labels or both) with one selected label.
	/// </summary>
	public class LabelTable : Table
	{
		private LabelTableModel m_model = new LabelTableModel();

		public LabelTable()
		{
			// Only one label can be selected, which getSelectedLabel relies on.
			setMultiSelect(false);
			setModel(m_model);
		}

		public virtual void setLabels(com.quavavio.starteam.Label[] labels)
		{
			m_model.setLabels(labels);
			fireDataChanged();
		}

		public virtual com.quavavio.starteam.Label getSelectedLabel()
		{
			return getSingleSelection() as com.quavavio.starteam.Label;
		}

		public virtual void setShowTypeColumn(bool show)
		{
			m_model.setShowType(show);
			// Showing or hiding a column changes the columns, so a structure change is fired.
			fireStructureChanged();
		}

		public virtual void setShowViewLabels(bool show)
		{
			m_model.setIncludeViewLabels(show);
			fireDataChanged();
		}

		public virtual void setShowRevisionLabels(bool show)
		{
			m_model.setIncludeRevisionLabels(show);
			fireDataChanged();
		}

		/// <summary>
		/// Nothing is gathered here; getSelectedLabel reads the single selection directly.
		/// </summary>
		public override void startSelection()
		{
		}

		public override void gatherSelection(object o)
		{
		}

		public override void endSelection()
		{
		}
	}
}
