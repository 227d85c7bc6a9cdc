namespace com.elrevia.starteam.gui.model
{
	using InnerAttribute = com.ms.vjsharp.cor.InnerAttribute;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlags;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfaces;
	using Vector = java.util.Vector;
	using Label = com.quavavio.starteam.Label;

	/// <summary>
	/// @version 1.0
	/// </summary>
	[JavaInterfaces("1;com/elrevia/starteam/gui/model/ITableModel;")]
	public class LabelTableModel : ITableModel
	{
		private class NameColumn : ITableColumn
		{
			private LabelTableModel m_model;

			public virtual string getDisplayValue(object rowObject)
			{
				if (rowObject == null || (!(rowObject is Label)))
					return EMPTY_STRING;
				return ((Label) rowObject).getName();
			}

			public virtual string getColumnDisplayName()
			{
				return Res.getString(ResIDs.LABEL_TABLE_NAME_COLUMN);
			}

			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}

			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(object rowObject)
			{
				return null;
			}

			public virtual bool isBold(object rowObject)
			{
				return false;
			}

			public NameColumn(LabelTableModel model)
			{
				this.m_model = model;
			}
		} //ITableColumn

		private class TypeColumn : ITableColumn
		{
			private LabelTableModel m_model;

			public virtual string getDisplayValue(object rowObject)
			{
				if (rowObject == null || (!(rowObject is Label)))
					return EMPTY_STRING;
				// Any label that is not a revision label is shown as a view label.
				return LabelTableModel.getLabelTypeDisplayName((Label) rowObject);
			}

			public virtual string getColumnDisplayName()
			{
				return Res.getString(ResIDs.LABEL_TABLE_TYPE_COLUMN);
			}

			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}

			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(object rowObject)
			{
				return null;
			}

			public virtual bool isBold(object rowObject)
			{
				return false;
			}

			public TypeColumn(LabelTableModel model)
			{
				this.m_model = model;
			}
		} //ITableColumn

		private class DescriptionColumn : ITableColumn
		{
			private LabelTableModel m_model;

			public virtual string getDisplayValue(object rowObject)
			{
				if (rowObject == null || (!(rowObject is Label)))
					return EMPTY_STRING;
				return ((Label) rowObject).getDescription();
			}

			public virtual string getColumnDisplayName()
			{
				return Res.getString(ResIDs.LABEL_TABLE_DESCRIPTION_COLUMN);
			}

			public virtual HAlign getHorizontalAlignment()
			{
				return HAlign.LEADING;
			}

			public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(object rowObject)
			{
				return null;
			}

			public virtual bool isBold(object rowObject)
			{
				return false;
			}

			public DescriptionColumn(LabelTableModel model)
			{
				this.m_model = model;
			}
		} //ITableColumn

		private const string EMPTY_STRING = "";

		private Label[] m_sortedLabels;
		private Label[] m_labels;
		private bool m_includeView;
		private bool m_includeRevision;
		private ITableColumn[] m_columns;
		private bool m_showType;

		/// <summary>
		/// This constructor will setup the columns for this component.
		/// Setting the server, options for searching/sorting
		/// variables is part of the API that is defined in ITableModel.
		/// </summary>
		public LabelTableModel()
		{
			m_sortedLabels = null;
			m_labels = null;
			m_includeView = false;
			m_includeRevision = false;
			m_showType = false;
			createColumns();
		}


		/// <summary>
		/// This method will cache the labels for this model and then default sort the data
		/// do the resetAndSort() method.
		/// </summary>
		/// 
		/// <param name="labels">A list of Labels to cache.</param>
		public virtual void setLabels(Label[] labels)
		{
			if (labels != null)
			{
				Vector vec = new Vector();
				for (int i = 0; i < labels.Length; i++)
				{
					// Negative IDs and deleted labels are dropped once here, so the filters in
					// resetAndSort only deal with type.
					if (labels[i].getID() >= 0 && !labels[i].isDeleted())
						vec.addElement(labels[i]);
				}
				m_labels = new Label[vec.size()];
				vec.copyInto(m_labels);
			}
			else
			{
				m_labels = null;
			}

			// Always re-sorts, so getSortedLabels matches the new set straight away.
			resetAndSort();
		}


		/// <summary>
		/// This method will get the sorted labels.  This may return null if there
		/// was a problem with the sorting or any of the variables were setup
		/// incorrectly.
		/// </summary>
		public virtual Label[] getSortedLabels()
		{
			return m_sortedLabels;
		}


		/// <summary>
		/// This method will specify a boolean to indicate if the view labels
		/// are to be include in the set of labels displayed in this model/view.
		/// A value of true indicated that view labels should be shown.
		/// </summary>
		/// 
		/// <param name="val">A parameter indicating if the view labels
		/// are to be include in the set of labels to display.
		/// A value of true indicated that view labels should be shown.</param>
		public virtual void setIncludeViewLabels(bool val)
		{
			// Re-sorts only when the flag actually changes, to avoid a needless full rebuild.
			if (m_includeView != val)
			{
				m_includeView = val;
				resetAndSort();
			}
		}


		/// <summary>
		/// This method will indicate if the view labels should be shown.
		/// A value of true indicated that view labels should be shown.
		/// </summary>
		public virtual bool getIncludeViewLabels()
		{
			return m_includeView;
		}


		/// <summary>
		/// This method will specify a boolean to indicate if the revision labels
		/// are to be include in the set of labels displayed in this model/view.
		/// A value of true indicated that revision labels should be shown.
		/// </summary>
		/// 
		/// <param name="val">A parameter indicating if the revision labels
		/// are to be include in the set of labels to display.
		/// A value of true indicated that revision labels should be shown.</param>
		public virtual void setIncludeRevisionLabels(bool val)
		{
			if (m_includeRevision != val)
			{
				m_includeRevision = val;
				resetAndSort();
			}
		}

		/// <summary>
		/// This class supplies the text used to sort the labels.
		/// </summary>
		[InnerAttribute(), JavaInterfaces("1;com/elrevia/starteam/gui/model/StringView;")]
		private class LabelTextView : StringView
		{
			private LabelTableModel m_model;

			public virtual string getText(object o)
			{
				return this.m_model.getLabelDisplayName((Label) o);
			}

			public LabelTextView(LabelTableModel model)
			{
				this.m_model = model;
			}
		} //StringView

		/// <summary>
		/// This method will indicate if the revision labels should be shown.
		/// A value of true indicated that revision labels should be shown.
		/// </summary>
		public virtual bool getIncludeRevisionLabels()
		{
			return m_includeRevision;
		}

		public virtual string getLabelDisplayName(Label label)
		{
			return label.getName();
		}

		/// <summary>
		/// This method will resort the labels.  There is actually two copies of
		/// the labels the old labels and the new sorted labels.  This seemingly
		/// inefficient is quite fast on the scale of 512,000 labels (about 0.5 seconds
		/// on a lightning NT machine with a lot of RAM.).
		/// </summary>
		private void resetAndSort()
		{
			if (m_labels != null)
			{
				Vector vec = new Vector();
				for (int i = 0; i < m_labels.Length; i++)
				{
					// A label is shown only when its kind is switched on; with both flags false,
					// the default, the table is empty.
					if (m_labels[i].isRevisionLabel() && m_includeRevision || m_labels[i].isViewLabel() && m_includeView)
						vec.addElement(m_labels[i]);
				}
				m_sortedLabels = new Label[vec.size()];
				vec.copyInto(m_sortedLabels);

				// Sorts by display name in a locale-aware way through getLabelDisplayName, so
				// overriding that method changes the order.
				L10N.sort(m_sortedLabels, new LabelTextView(this));
			} //if (m_labels != null)
			else
			{
				// Null here makes getRowCount return 0 and getRowObject return null.
				m_sortedLabels = null;
			}
		} //resetAndSort


		public virtual void setShowType(bool showType)
		{
			m_showType = showType;
			// Rebuilding the columns changes getColumnCount, so any column indices a view keeps
			// must be refreshed.
			createColumns();
		}


		public virtual bool getShowType()
		{
			return m_showType;
		}


		public virtual int getRowCount()
		{
			if (m_sortedLabels == null)
				return 0;
			return m_sortedLabels.Length;
		}


		public virtual int getColumnCount()
		{
			return m_columns.Length;
		}


		public virtual ITableColumn getTableColumn(int col)
		{
			return m_columns[col];
		}

		public virtual object getRowObject(int row)
		{
			if (m_sortedLabels == null)
				return null;

			return m_sortedLabels[row];
		}

		/// <summary>
		/// This method will update the columns when the showTypes is changed
		/// </summary>
		private void createColumns()
		{
			// Name is always first and Description always last; Type sits in the middle only when
			// it is shown.
			if (m_showType)
				m_columns = new ITableColumn[3];
			else
				m_columns = new ITableColumn[2];

			// NAME
			int index = 0;
			m_columns[index++] = new NameColumn(this);

			if (m_showType)
			{
				m_columns[index++] = new TypeColumn(this);
			}

			// DESCRIPTION
			m_columns[index] = new DescriptionColumn(this);
		}


		public static string getLabelTypeDisplayName(Label label)
		{
			if (label.isRevisionLabel())
				return Res.getString(ResIDs.REVISION);

			return Res.getString(ResIDs.VIEW);
		}
	}
}
