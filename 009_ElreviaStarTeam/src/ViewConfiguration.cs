using System;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	/// <summary>
	/// Describes how a view is configured: as tip, or by label, time or promotion state.
	/// </summary>
	public class ViewConfiguration : IWrapper
	{
		/// <summary>
		/// Runs once before any member of this type is used, so the library layer is ready before
		/// the first impl call.
		/// </summary>
		static ViewConfiguration() {
			// Do not remove!  This ensures that our wrapper for 
			// the impl layer is properly & fully initialized.
			SDKWrapper.Init();
		}

		object IWrapper.Unwrap()
		{
			return m_impl;
		}

		public override string ToString()
		{
			return m_impl.ToString();
		}

		public override bool Equals( Object obj )
		{
			ViewConfiguration other = obj as ViewConfiguration;
			// Compares the wrapped impl objects, so two wrappers around equal impl objects are
			// equal.
			return (other != null) && m_impl.Equals( (com.quavavio.starteam.ViewConfiguration) other );
		}

		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		public static implicit operator com.quavavio.starteam.ViewConfiguration(ViewConfiguration arg)
		{
			if( arg != null ) {
				return arg.m_impl;
			} else {
				return null;
			}
		}

		private com.quavavio.starteam.ViewConfiguration m_impl = null;

		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <param name="impl">The impl object to be wrapped.</param>
		public ViewConfiguration( com.quavavio.starteam.ViewConfiguration impl )
		{
			m_impl = impl;
		}

		/// <summary>
		/// Wrap an existing impl object.
		/// </summary>
		/// <param name="impl">The impl object to be wrapped.</param>
		/// <returns>A ViewConfiguration wrapper or null if impl is null.</returns>
		public static ViewConfiguration Wrap( com.quavavio.starteam.ViewConfiguration impl )
		{
			// Null in gives null out, so callers can pass optional impl values straight through.
			if( impl != null ) {
				return new ViewConfiguration( impl );
			} else {
				return null;
			}
		}

		/// <summary>
		/// Creates a view configuration that represents the latest 
		/// version of each item in the folder. 
		/// </summary>
		/// <returns>The tip configuration.</returns>
		public static ViewConfiguration CreateTip()
		{
			// Library throwables are turned into .NET exceptions so callers need only catch
			// Exception.
			try {
				return Wrap(com.quavavio.starteam.ViewConfiguration.createTip());
			}
			catch (java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}

		/// <summary>
		/// Creates a view configuration based on a label ID.
		/// </summary>
		/// <param name="labelID">The label ID.</param>
		/// <returns>A view configuration representing the label.</returns>
		public static ViewConfiguration CreateFromLabel(int labelID)
		{
			try {
				return Wrap(com.quavavio.starteam.ViewConfiguration.createFromLabel(labelID));
			}
			catch (java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}

		/// <summary>
		/// Creates a view configuration for a time in the past. 
		/// </summary>
		/// <param name="oleTime">An OLE time.</param>
		/// <returns>A view configuration based on the specified time.</returns>
		public static ViewConfiguration CreateFromTime(DateTime oleTime)
		{
			try {
				// The DateTime is handed over through the OLE date adapter, which converts between
				// .NET and the library's date form.
				return Wrap(com.quavavio.starteam.ViewConfiguration.createFromTime(new Elrevia.StarTeam.Util.OLEDateAdapter(oleTime)));
			}
			catch (java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}

		/// <summary>
		/// Creates a view configuration based on a promotion state ID.
		/// </summary>
		/// <param name="stateID">The desired state ID.</param>
		/// <returns>A view configuration of the specified state.</returns>
		public static ViewConfiguration CreateFromPromotionState(int stateID)
		{
			try {
				return Wrap(com.quavavio.starteam.ViewConfiguration.createFromPromotionState(stateID));
			}
			catch (java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}

		/// <summary>
		/// Indicates whether the configuration is time-based. 
		/// </summary>
		/// <returns><c>true</c> if the configuration is time-based. <c>false</c> otherwise.</returns>
		public bool IsTimeBased
		{
			get
			{
				try {
					return m_impl.isTimeBased();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Indicates whether the configuration is promotion state-based.
		/// </summary>
		public bool IsPromotionStateBased
		{
			get
			{
				try {
					return m_impl.isPromotionStateBased();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Indicates whether the configuration is a tip.
		/// </summary>
		/// If true, the configuration represents the latest version of each item in the folder.
		public bool IsTip
		{
			get
			{
				try {
					return m_impl.isTip();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Retrieves the ID of the label by which the configuration is based. 
		/// </summary>
		public int LabelID
		{
			get
			{
				try {
					return m_impl.getLabelID();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}


		/// <summary>
		/// Retrieves the ID of the promotion state by which the configuration is based.
		/// </summary>
		public int PromotionStateID
		{
			get
			{
				try {
					return m_impl.getPromotionStateID();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Retrieves the time by which the configuration is based.
		/// </summary>
		public DateTime Time
		{
			get
			{
				try {
					// Converts the library's date back to a DateTime through the same adapter used
					// when creating it.
					return (DateTime)new Elrevia.StarTeam.Util.OLEDateAdapter(m_impl.getTime());
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Indicates whether the configuration is label-based.
		/// </summary>
		public bool IsLabelBased
		{
			get
			{
				try {
					return m_impl.isLabelBased();
				}
				catch (java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
