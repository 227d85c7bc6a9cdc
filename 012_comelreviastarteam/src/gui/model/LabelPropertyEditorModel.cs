using System;

namespace com.elrevia.starteam.gui.model
{
	using Catalog = com.quavavio.starteam.Catalog;
	using Label = com.quavavio.starteam.Label;
	using Server = com.quavavio.starteam.Server;
	using Type = com.quavavio.starteam.Type;
	using ClassConstants = com.ms.vjsharp.cor.ClassConstants;
	using InnerAttribute = com.ms.vjsharp.cor.InnerAttribute;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlags;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfaces;
	using SortCompare = com.quavavio.util.SortCompare;
	using QuickSort = com.quavavio.util.QuickSort;

	/// <summary>
	/// A label property editor model to bind to the SDKs label object.  This model does
	/// not need to be wrapped.
	/// </summary>
	public class LabelPropertyEditorModel : ComboPropertyEditorModel
	{
		private const string EMPTY_STRING = "";

		/// <summary>
		/// Filled in lazily by cacheType from m_server; once set it is never refreshed, even if
		/// setServer is called later.
		/// </summary>
		private Type m_type;
		private Label[] m_labels;
		private bool m_nextBuild;
		private Server m_server;

		/// <summary>
		/// This method doesn't set the server, labels or initial value.  This
		/// method should really never be used.  This constructor is present for
		/// ease of Test instantiation.
		/// </summary>
		public LabelPropertyEditorModel()
		{
			m_type = null;
			m_labels = null;
			m_nextBuild = false;
			m_server = null;
		}

		/// <summary>
		/// This constructor will create a label property editor model with the server,
		/// labels and initial value set into the model.
		/// </summary>
		/// 
		/// <param name="server">The server that these labels belong to.</param>
		/// <param name="labels">The labels used as the possible set of values.  (For this
		/// method to work these values must be a sub set of what the server specifies
		/// as valid anyway.).  See setLabels</param>
		/// <param name="initialValue">The initial value to show with this editor.</param>
		/// <param name="nextBuild">A parameter indicating if in the initial value
		/// should have a Next Build option.  See showNextBuild.</param>
		public LabelPropertyEditorModel(Server server, Label[] labels, int initialValue, bool nextBuild) : base(initialValue, false)
		{
			m_server = server;
			m_nextBuild = nextBuild;
			// m_labels must be non-null before getAllPossibleValues or getValueDisplay is called,
			// since both read its Length.
			m_labels = labels;

			// Don't let these options change after the model has been passed in.
			cacheType();
		}

		public LabelPropertyEditorModel(Server server, Label[] labels, int initialValue, bool nextBuild, bool sort) : base(initialValue, sort)
		{
			m_server = server;
			m_nextBuild = nextBuild;
			m_labels = labels;

			// Don't let these options change after the model has been passed in.
			cacheType();
		}

		/// <summary>
		/// This method will set the server.
		/// </summary>
		/// 
		/// <param name="server">The new server for this model.  This model must have a
		/// server.  This parameter can not be null.</param>
		public virtual void setServer(Server server)
		{
			m_server = server;
			// cacheType does nothing if a type is already cached, so changing the server does not
			// replace the cached label type.
			cacheType();
		}

		/// <summary>
		/// This method will set the labels.  This property is a mqed property.  This
		/// method will accept null (and the result is that getAllPossibleValues
		/// will return null).  The Labels the are given to this method will only
		/// be the set of labels add (and is used by getAllPossibleValues).
		/// </summary>
		/// 
		/// <param name="labels">The labels from the server and view combination
		/// this this model is being bound with.</param>
		public virtual void setLabels(Label[] labels)
		{
			m_labels = labels;
		}

		/// <summary>
		/// This method will show the Next Build option in the set of getAllPossibleValues.
		/// I know this is an awkward method that should be refactored.  Most getAllPossibleValues
		/// should return the possible values based on the member variables—not methods that
		/// define if a possible value is to be in the set, or not.
		/// </summary>
		/// 
		/// <param name="nextBuild">A parameter indicating if we should add a Next Build option.
		/// A false value must be include in the set of possible values to be able to
		/// remove the Next Build option.</param>
		public virtual void showNextBuild(bool nextBuild)
		{
			m_nextBuild = nextBuild;
		}

		/// <summary>
		/// This method will determine if the label that is given is to be accepted
		/// or rejected.  This defines the possible values for this editor.
		/// </summary>
		private bool includeLabel(Label l)
		{
			// Only live build view labels are offered; -1 and -2 are rejected because they are
			// reserved for "no label" and "Next Build".
			if (l.isRevisionLabel())
				return false;
			if (l.isDeleted())
				return false;
			if (l.isBuildLabel() == false)
				return false;
			if (l.getID() == -1 || l.getID() == -2)
				return false;
			return true;
		} //includeLabel

		/// <summary>
		/// This method will get a list of all possible values.
		/// 
		/// A reminder of one should notice that the advantage to
		/// this design is that there is not second class of editor
		/// to add to the mix.
		/// </summary>
		public override int[] getAllPossibleValues()
		{
			// Counts first, then copies, so the array is sized exactly for the included labels.
			Label[] labels = this.m_labels;
			if (labels == null)
				return null;
			int i = 0;

			for (int j = 0; j < labels.Length; ++j)
				if (this.includeLabel(labels[j]))
					++i;

			Label[] labs = new Label[i];

			i = 0;
			for (int k = 0; k < labels.Length; ++k)
			{
				if (includeLabel(labels[k]))
				{
					labs[i++] = labels[k];
				}
			}

			LabelPropertyEditorModel.LabelIdSortCompare sorter = new LabelPropertyEditorModel.LabelIdSortCompare(this);

			// Sorted by descending ID, so newer labels, which have higher IDs, come first.
			QuickSort.sortArray(labs, sorter);
			// The 'no label' value plus the included labels
			i = 1 + labs.Length;

			if (this.m_nextBuild)
			{
				++i;
			}
			int[] values = new int[i];

			values[0] = -1;
			if (this.m_nextBuild)
			{
				values[i - 1] = -2;
			}
			for (int l = 0; l < labs.Length; ++l)
			{
				values[l + 1] = labs[l].getID();
			}
			// Adds the initial value when it is not already present, so a current value that was
			// filtered out can still be shown.
			return this.addIfNeeded(values, this.getInitialValue());
		}

		/// <summary>
		/// This method overrides getValueDisplay in ValueEditorModel.  This method caches
		/// the information about the server if it is not already cached (normally the
		/// server is passed in on the constructor).  This method caches the server so
		/// if the server is changed after the constructor is called the server will not be
		/// updated.
		/// 
		/// This method will check the default named labels 'no label' then "Next Build", and finally the
		/// catalog to return the correct string value.  This method may return the
		/// ID value as a string if all this fails (including an SDK call) to retrieve the label.
		/// </summary>
		/// <exception cref="StarTeamException">This exception indicates that a StarTeam error has occurred.</exception>
		public override string getValueDisplay(int value)
		{
			// Needs m_server to be set unless the type is already cached, otherwise this throws.
			this.cacheType();

			if (value == -1)
				return LabelPropertyEditorModel.EMPTY_STRING;

			if (value == -2)
				return Res.getString(ResIDs.NEXT_BUILD);

			int count;

			for (count = 0; count < m_labels.Length; ++count)
			{
				if (value == m_labels[count].getID())
					return m_labels[count].getName();
			}

			// Labels not in m_labels are looked up in the server catalog, and that ID alone is
			// refreshed once if it is missing.
			Catalog catalog = m_type.getCatalog();

			if (!containsValue(catalog.getAllIDs(), value))
				catalog.refreshIDs(new int[] {value});

			if (containsValue(catalog.getAllIDs(), value))
			{
				return SDKDisplayNames.getFromCatalog(value, m_type, false);
			}

			// Last resort for an ID the catalog cannot resolve: the ID is shown in a formatted
			// string instead of a name.
			return Res.formatKey(ResIDs.LABEL_ID_DISPLAY_STRING, new object[] {new java.lang.Integer(value)});
		}

		/// <summary>
		/// This method was in the Locking submitted code.  This source may need to be revisisted
		/// to see if it is duplicated by other code on the server side.  We may want to move this
		/// functionality to the server.
		/// </summary>
		private bool containsValue(int[] set, int value)
		{
			for (int i = 0; i < set.Length; ++i)
				if (set[i] == value)
					return true;
			return false;
		}

		private void cacheType()
		{
			if (m_type == null)
				m_type = m_server.typeForName(m_server.getTypeNames().LABEL);
		}

		/// <summary>
		/// An inner class to sort the labels in descending ID order.
		/// </summary>
		[InnerAttribute(), JavaInterfaces("1;com/quavavio/util/SortCompare;")]
		public class LabelIdSortCompare : SortCompare
		{
			private LabelPropertyEditorModel m_model;

			public virtual int compare(object a, object b)
			{
				Label la = (Label) a;
				Label lb = (Label) b;
				// Subtraction gives descending order; IDs are expected to be non-negative, so the
				// difference cannot overflow.
				return lb.getID() - la.getID();
			}

			public LabelIdSortCompare(LabelPropertyEditorModel model)
			{
				this.m_model = model;
			} //LabelIdSortCompare.ctor
		} //LabelIdSortCompare
	}
}
