using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
namespace com.elrevia.starteam.gui.model
{
	using Item = com.quavavio.starteam.Item;
	using Label = com.quavavio.starteam.Label;
	using PromotionState = com.quavavio.starteam.PromotionState;
	using Type = com.quavavio.starteam.Type;
	using View = com.quavavio.starteam.View;
	using ViewConfiguration = com.quavavio.starteam.ViewConfiguration;
	using OLEDate = com.quavavio.util.OLEDate;
	using QuickSort = com.quavavio.util.QuickSort;
	using SortCompare = com.quavavio.util.SortCompare;
	using Vector = java.util.Vector;

	/// <summary>
	/// Holds the view whose labels and promotion states can be chosen, the selected configuration,
	/// and the listeners told when either changes.
	/// </summary>
	public class ViewConfigModel
	{
		/// <summary>
		/// Labels fetched from the view; cleared by setView and loaded again on the next
		/// getAllowableLabels call.
		/// </summary>
		private Label[] m_labelCache = null;
		private View m_view = null;
		private bool m_includeRev = false;
		/// <summary>
		/// Configuration set by the set*Configuration methods; when non-null it takes priority over
		/// m_viewConfig.
		/// </summary>
		private ViewConfiguration m_cachedConfig = null;
		/// <summary>
		/// Never null: starts as tip, and setViewConfiguration replaces a null argument with tip.
		/// </summary>
		private ViewConfiguration m_viewConfig = null;
		private Vector m_listeners = new Vector();
		
		public ViewConfigModel() : base()
		{
			m_viewConfig = ViewConfiguration.createTip();
		}
		
		/// <summary>
		/// Default formatter for PromotionState objects; override this
		/// method in order to implement custom presentation strategies. 
		/// </summary>
		
		public virtual System.String formatPromotionState(PromotionState state)
		{
			return state.getName();
		}
		
		/// <summary>
		/// Default formatter for Label objects; override this
		/// method in order to implement custom presentation strategies. 
		/// </summary>
		
		public virtual System.String formatLabel(Label label)
		{
			return label.getName();
		}
		
		public virtual void  sortLabels(Label[] labels)
		{
			// Sorts newest first: the comparer returns 1 when the first label is older.
			QuickSort.sortArray((System.Object[]) labels, new LabelTimeComparer(this));
		}

		public class LabelTimeComparer : SortCompare
		{
			private ViewConfigModel m_model;
			/// <summary>
			/// View labels are ordered by their own time and revision labels by their revision
			/// time, so both kinds share one timeline.
			/// </summary>
			public virtual int compare(System.Object a, System.Object b)
			{
				Label la = (Label) a;
				Label lb = (Label) b;
				double va, vb;
				if (la.isViewLabel())
					va = la.getTime().getDoubleValue();
				else
					va = la.getRevisionTime().getDoubleValue();
				
				if (lb.isViewLabel())
					vb = lb.getTime().getDoubleValue();
				else
					vb = lb.getRevisionTime().getDoubleValue();
				
				// The result is reversed, so a label with time 5.0 sorts before one with time 3.0.
				if (va < vb)
					return 1;
				else if (va == vb)
					return 0;
				else
					return - 1;
			}
			
			public LabelTimeComparer(ViewConfigModel model) : base()
			{
				this.m_model = model;
			}
		} // LabelTimeComparer
		
		public virtual void  sortPromotionStates(PromotionState[] states)
		{
			// Sorts states by the text formatPromotionState gives, so an override of that method
			// changes the order too.
			L10N.sort((System.Object[]) states, new PromotionStateView(this));
		}

		public class PromotionStateView : StringView
		{
			private ViewConfigModel m_model;
			/// <summary>
			/// Text used as the sort key for promotion states.
			/// </summary>
			public virtual System.String getText(System.Object o)
			{
				return m_model.formatPromotionState((PromotionState) o);
			}
			
			public PromotionStateView(ViewConfigModel model) : base()
			{
				this.m_model = model;
			}
		} // PromotionStateView
		
		public virtual void  addViewConfigModelListener(ViewConfigModelListener l)
		{
			m_listeners.addElement(l);
		}
		
		public virtual void  removeViewConfigModelListener(ViewConfigModelListener l)
		{
			m_listeners.removeElement(l);
		}
		
		public virtual bool getIncludeRevisions()
		{
			return m_includeRev;
		}
		
		public virtual void  setIncludeRevisions(bool val)
		{
			m_includeRev = val;
		}
		
		/// <summary>
		/// Clears the label cache so labels from the previous view are never returned.
		/// </summary>
		public virtual void  setView(View view)
		{
			m_view = view;
			m_labelCache = null;
			fireViewChanged(view);
		}
		
		/// <summary>
		/// Returns an empty array when no view is set. Otherwise it returns a new array of cached
		/// labels that are not deleted and have an ID of zero or more; revision labels are kept
		/// only when getIncludeRevisions is true.
		/// </summary>
		public virtual Label[] getAllowableLabels()
		{
			if (m_labelCache == null)
			{
				if (m_view != null)
					m_labelCache = m_view.fetchAllLabels();
				else
					return new Label[0];
			}
			
			Vector labels = new Vector();
			for (int i = 0; i < m_labelCache.Length; i++)
			{
				Label label = m_labelCache[i];
				if (!label.isDeleted())
				{
					// && binds tighter than ||, so this reads: (revision label and revisions
					// included) or not a revision label.
					if (label.isRevisionLabel() && m_includeRev || !label.isRevisionLabel())
					{
						if (label.getID() >= 0)
							labels.addElement(label);
					}
				}
			}
			
			int size = labels.size();
			Label[] retVal = new Label[size];
			labels.copyInto((object[]) retVal);
			return retVal;
		}
		
		/// <summary>
		/// Reloads the promotion model and labels from the server; does nothing when no view is
		/// set.
		/// </summary>
		public virtual void  refresh()
		{
			if (m_view != null)
			{
				m_view.refreshPromotionModel();
				m_labelCache = m_view.fetchAllLabels();
			}
		}
		
		public virtual PromotionState[] getAllowablePromotionStates()
		{
			if (m_view != null)
				return m_view.getPromotionModel().getPromotionStates();
			else
				return new PromotionState[0];
		}
		
		public virtual View getView()
		{
			return m_view;
		}
		
 		/// <summary>
 		/// Clears the cached configuration so this one takes effect, then notifies listeners with
 		/// the stored value, which is tip when null was passed.
 		/// </summary>
 		public virtual void  setViewConfiguration(ViewConfiguration configuration)
		{
			if (configuration == null)
				m_viewConfig = ViewConfiguration.createTip();
			else
				m_viewConfig = configuration;
			m_cachedConfig = null;
			fireViewConfigurationChanged(m_viewConfig);
		}
		
		/// <summary>
		/// Whenever the parent component changes state, a ViewConfiguration
		/// object is created to reflect the selection. At times, however,
		/// this object may be overridden by another one. This function
		/// is used to clear that cached object and ensure that the view
		/// configuration to be TIP; this is primarily useful when using
		/// ViewConfigModel objects in a multi-tiered design.
		/// </summary>
		
		public virtual void  setTipConfiguration()
		{
			// Fires only when the cached configuration is not already tip, so repeated calls raise
			// no extra events.
			if (m_cachedConfig == null || !m_cachedConfig.isTip())
			{
				m_cachedConfig = ViewConfiguration.createTip();
				fireViewConfigurationChanged(m_cachedConfig);
			}
		}
		
		/// <summary>
		/// Whenever the parent component changes state, a ViewConfiguration
		/// object is created to reflect the selection. At times, however,
		/// this object may be overridden by another one. This function
		/// is used to assign a label configuration to the model for that
		/// purpose; this is primarily useful when using
		/// ViewConfigModel objects in a multi-tiered design.
		/// </summary>
		
		public virtual void  setLabelConfiguration(Label lbl)
		{
			// A new configuration and event are made only when the kind changes or the label ID
			// differs; setting the same label again stays silent.
			if (m_cachedConfig == null || !m_cachedConfig.isLabelBased())
			{
				m_cachedConfig = ViewConfiguration.createFromLabel(lbl.getID());
				fireViewConfigurationChanged(m_cachedConfig);
			}
			else
			{
				if (m_cachedConfig.getLabelID() != lbl.getID())
				{
					m_cachedConfig = ViewConfiguration.createFromLabel(lbl.getID());
					fireViewConfigurationChanged(m_cachedConfig);
				}
			}
		}
		
		/// <summary>
		/// Whenever the parent component changes state, a ViewConfiguration
		/// object is created to reflect the selection. At times, however,
		/// this object may be overridden by another one. This function
		/// is used to assign a promotion state configuration to the model for that
		/// purpose; this is primarily useful when using
		/// ViewConfigModel objects in a multi-tiered design.
		/// </summary>
		
		public virtual void  setPromotionConfiguration(PromotionState state)
		{
			// Same rule as setLabelConfiguration, comparing promotion state IDs.
			if (m_cachedConfig == null || !m_cachedConfig.isPromotionStateBased())
			{
				m_cachedConfig = ViewConfiguration.createFromPromotionState(state.getID());
				fireViewConfigurationChanged(m_cachedConfig);
			}
			else
			{
				if (m_cachedConfig.getPromotionStateID() != state.getID())
				{
					m_cachedConfig = ViewConfiguration.createFromPromotionState(state.getID());
					fireViewConfigurationChanged(m_cachedConfig);
				}
			}
		}
		
		/// <summary>
		/// Whenever the parent component changes state, a ViewConfiguration
		/// object is created to reflect the selection. At times, however,
		/// this object may be overridden by another one. This function
		/// is used to assign a date configuration to the model for that
		/// purpose; this is primarily useful when using
		/// ViewConfigModel objects in a multi-tiered design.
		/// </summary>
		
		public virtual void  setDateConfiguration(OLEDate date)
		{
			// Same rule, comparing times with Equals.
			if (m_cachedConfig == null || !m_cachedConfig.isTimeBased())
			{
				m_cachedConfig = ViewConfiguration.createFromTime(date);
				fireViewConfigurationChanged(m_cachedConfig);
			}
			else
			{
				if (!m_cachedConfig.getTime().Equals(date))
				{
					m_cachedConfig = ViewConfiguration.createFromTime(date);
					fireViewConfigurationChanged(m_cachedConfig);
				}
			}
		}
		
		/// <summary>
		/// Listeners are read by index on each pass, so one added during notification is also
		/// called.
		/// </summary>
		public virtual void  fireViewConfigurationChanged(ViewConfiguration vc)
		{
			for (int x = 0; x < m_listeners.size(); x++)
			{
				ViewConfigModelListener l = (ViewConfigModelListener) m_listeners.elementAt(x);
				l.configChanged(vc);
			}
		}
		
		public virtual void  fireViewChanged(View v)
		{
			for (int x = 0; x < m_listeners.size(); x++)
			{
				ViewConfigModelListener l = (ViewConfigModelListener) m_listeners.elementAt(x);
				l.viewChanged(v);
			}
		}
		
		/// <summary>
		/// Cached configuration first, then the stored one; the result is never null.
		/// </summary>
		public virtual ViewConfiguration getViewConfiguration()
		{
			if (m_cachedConfig != null)
				return m_cachedConfig;
			else
				return m_viewConfig;
		}
	} // ViewConfigModel
} // com.elrevia.starteam.gui.model
