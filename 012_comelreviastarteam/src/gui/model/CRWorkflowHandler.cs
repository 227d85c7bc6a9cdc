/*
 * Drives the status workflow of change requests by limiting which status values can be picked and
 * by filling related properties when the status changes. initializeProperties applies the limit
 * from the status stored on the item. processPropertyChange applies it for each newly chosen
 * status and then calls statusValueChanged, which sets addressed-by, addressed-in and
 * responsibility through the inherited propertyChanged. Status and synopsis are the properties
 * reported as required.
 */
namespace com.elrevia.starteam.gui.model
{
	using System;
	public class CRWorkflowHandler:WorkflowHandler
	{
		/// <summary>
		/// User ID of the current session, looked up lazily; -1 means it has not been looked up yet
		/// or the server returned no user for it, so the lookup runs again next time.
		/// </summary>
		private int m_userID;
		
		public CRWorkflowHandler()
		{
			m_userID = - 1;
		}
		
		public override void  initializeProperties()
		{
			int status = m_item.getInt(m_pn.CR_STATUS);
			System.Object[] vals = getRestrictedStatus(status);
			limitValues(m_item.getType().propertyForName(m_pn.CR_STATUS), vals);
		}
		
		public override void  processPropertyChange(com.quavavio.starteam.Property prop, System.Object value)
		{
			// Only integer values of the status property are handled; changes to any other
			// property are ignored.
			if (prop.getName().Equals(m_pn.CR_STATUS) && value is java.lang.Integer)
			{
				int val = ((java.lang.Integer) value).intValue();
				System.Object[] vals = getRestrictedStatus(val);
				limitValues(prop, vals);
				statusValueChanged(val);
			}
		}
		
		public override bool isRequired(com.quavavio.starteam.Property prop)
		{
			if (m_pn.CR_STATUS.Equals(prop.getName()))
				return true;
			if (m_pn.CR_SYNOPSIS.Equals(prop.getName()))
				return true;
			return false;
		}
		
		/// <summary>
		/// Returns the statuses reachable from stat. New may stay or go to Open or one of the six
		/// resolutions. Open and In progress may go to either of those two or to a resolution. A
		/// resolution may go back to Open or on to its verified form, and a verified status may go
		/// to Open or to its closed form. A closed status may only go back to Open. For example,
		/// Fixed gives Open, Fixed and Verified Fixed, and an unknown status gives an empty array.
		/// </summary>
		private java.lang.Integer[] getRestrictedStatus(int stat)
		{
			java.lang.Integer[] vals;
			if (stat == m_pe.CR_STATUS_NEW)
			{
				vals = new java.lang.Integer[8];
				vals[0] = new java.lang.Integer(m_pe.CR_STATUS_NEW);
				vals[1] = new java.lang.Integer(m_pe.CR_STATUS_OPEN);
				vals[2] = new java.lang.Integer(m_pe.CR_STATUS_CANNOT_REPRODUCE);
				vals[3] = new java.lang.Integer(m_pe.CR_STATUS_AS_DESIGNED);
				vals[4] = new java.lang.Integer(m_pe.CR_STATUS_FIXED);
				vals[5] = new java.lang.Integer(m_pe.CR_STATUS_DOCUMENTED);
				vals[6] = new java.lang.Integer(m_pe.CR_STATUS_IS_DUPLICATE);
				vals[7] = new java.lang.Integer(m_pe.CR_STATUS_DEFERRED);
			}
			else if (stat == m_pe.CR_STATUS_OPEN || stat == m_pe.CR_STATUS_IN_PROGRESS)
			{
				vals = new java.lang.Integer[8];
				vals[0] = new java.lang.Integer(m_pe.CR_STATUS_OPEN);
				vals[1] = new java.lang.Integer(m_pe.CR_STATUS_IN_PROGRESS);
				vals[2] = new java.lang.Integer(m_pe.CR_STATUS_CANNOT_REPRODUCE);
				vals[3] = new java.lang.Integer(m_pe.CR_STATUS_AS_DESIGNED);
				vals[4] = new java.lang.Integer(m_pe.CR_STATUS_FIXED);
				vals[5] = new java.lang.Integer(m_pe.CR_STATUS_DOCUMENTED);
				vals[6] = new java.lang.Integer(m_pe.CR_STATUS_IS_DUPLICATE);
				vals[7] = new java.lang.Integer(m_pe.CR_STATUS_DEFERRED);
			}
			else if (stat == m_pe.CR_STATUS_CANNOT_REPRODUCE || stat == m_pe.CR_STATUS_AS_DESIGNED || stat == m_pe.CR_STATUS_FIXED || stat == m_pe.CR_STATUS_DOCUMENTED || stat == m_pe.CR_STATUS_IS_DUPLICATE || stat == m_pe.CR_STATUS_DEFERRED)
			{
				vals = new java.lang.Integer[3];
				vals[0] = new java.lang.Integer(m_pe.CR_STATUS_OPEN);
				vals[1] = new java.lang.Integer(stat);
				vals[2] = new java.lang.Integer(getVerifiedState(stat));
			}
			else if (stat == m_pe.CR_STATUS_VERIFIED_CANNOT_REPRODUCE || stat == m_pe.CR_STATUS_VERIFIED_AS_DESIGNED || stat == m_pe.CR_STATUS_VERIFIED_FIXED || stat == m_pe.CR_STATUS_VERIFIED_DOCUMENTED || stat == m_pe.CR_STATUS_VERIFIED_IS_DUPLICATE || stat == m_pe.CR_STATUS_VERIFIED_DEFERRED)
			{
				vals = new java.lang.Integer[3];
				vals[0] = new java.lang.Integer(m_pe.CR_STATUS_OPEN);
				vals[1] = new java.lang.Integer(stat);
				vals[2] = new java.lang.Integer(getClosedState(stat));
			}
			else if (stat == m_pe.CR_STATUS_CLOSED_CANNOT_REPRODUCE || stat == m_pe.CR_STATUS_CLOSED_AS_DESIGNED || stat == m_pe.CR_STATUS_CLOSED_FIXED || stat == m_pe.CR_STATUS_CLOSED_DOCUMENTED || stat == m_pe.CR_STATUS_CLOSED_IS_DUPLICATE || stat == m_pe.CR_STATUS_CLOSED_DEFERRED)
			{
				vals = new java.lang.Integer[2];
				vals[0] = new java.lang.Integer(m_pe.CR_STATUS_OPEN);
				vals[1] = new java.lang.Integer(stat);
			}
			else
			{
				vals = new java.lang.Integer[0];
			}
			
			return vals;
		}
		
		/// <summary>
		/// Maps each of the six resolution statuses to its verified counterpart and returns any
		/// other status unchanged; getClosedState does the same from verified to closed.
		/// </summary>
		private int getVerifiedState(int current)
		{
			if (current == m_pe.CR_STATUS_CANNOT_REPRODUCE)
				return m_pe.CR_STATUS_VERIFIED_CANNOT_REPRODUCE;
			if (current == m_pe.CR_STATUS_AS_DESIGNED)
				return m_pe.CR_STATUS_VERIFIED_AS_DESIGNED;
			if (current == m_pe.CR_STATUS_FIXED)
				return m_pe.CR_STATUS_VERIFIED_FIXED;
			if (current == m_pe.CR_STATUS_DOCUMENTED)
				return m_pe.CR_STATUS_VERIFIED_DOCUMENTED;
			if (current == m_pe.CR_STATUS_IS_DUPLICATE)
				return m_pe.CR_STATUS_VERIFIED_IS_DUPLICATE;
			if (current == m_pe.CR_STATUS_DEFERRED)
				return m_pe.CR_STATUS_VERIFIED_DEFERRED;
			return current;
		}
		
		private int getClosedState(int current)
		{
			if (current == m_pe.CR_STATUS_VERIFIED_CANNOT_REPRODUCE)
				return m_pe.CR_STATUS_CLOSED_CANNOT_REPRODUCE;
			if (current == m_pe.CR_STATUS_VERIFIED_AS_DESIGNED)
				return m_pe.CR_STATUS_CLOSED_AS_DESIGNED;
			if (current == m_pe.CR_STATUS_VERIFIED_FIXED)
				return m_pe.CR_STATUS_CLOSED_FIXED;
			if (current == m_pe.CR_STATUS_VERIFIED_DOCUMENTED)
				return m_pe.CR_STATUS_CLOSED_DOCUMENTED;
			if (current == m_pe.CR_STATUS_VERIFIED_IS_DUPLICATE)
				return m_pe.CR_STATUS_CLOSED_IS_DUPLICATE;
			if (current == m_pe.CR_STATUS_VERIFIED_DEFERRED)
				return m_pe.CR_STATUS_CLOSED_DEFERRED;
			return current;
		}
		
		/// <summary>
		/// Fills the related fields for the new status; In progress, verified, closed and any other
		/// value change nothing here.
		/// </summary>
		public virtual void  statusValueChanged(int status)
		{
			if (status == m_pe.CR_STATUS_OPEN || status == m_pe.CR_STATUS_NEW)
			{
				// Reopening clears addressed-by and addressed-in with -1.
				propertyChanged(m_item.getType().propertyForName(m_pn.CR_ADDRESSED_BY), new java.lang.Integer(- 1));
				propertyChanged(m_item.getType().propertyForName(m_pn.CR_ADDRESSED_IN), new java.lang.Integer(- 1));
				// When the status stored on the item is neither New nor any Deferred form,
				// responsibility is reassigned: to the current responsible user if the item was
				// Open, otherwise to the user who had addressed it.
				int oldStatus = m_item.getInt(m_pn.CR_STATUS);
				if (oldStatus != m_pe.CR_STATUS_NEW && oldStatus != m_pe.CR_STATUS_DEFERRED && oldStatus != m_pe.CR_STATUS_VERIFIED_DEFERRED && oldStatus != m_pe.CR_STATUS_CLOSED_DEFERRED)
				{
					if (oldStatus == m_pe.CR_STATUS_OPEN)
						propertyChanged(m_item.getType().propertyForName(m_pn.CR_RESPONSIBILITY), new java.lang.Integer(m_item.getInt(m_pn.CR_RESPONSIBILITY)));
					else
						propertyChanged(m_item.getType().propertyForName(m_pn.CR_RESPONSIBILITY), new java.lang.Integer(m_item.getInt(m_pn.CR_ADDRESSED_BY)));
				}
			}
			else if (status == m_pe.CR_STATUS_CANNOT_REPRODUCE || status == m_pe.CR_STATUS_AS_DESIGNED || status == m_pe.CR_STATUS_IS_DUPLICATE)
			{
				// Resolving as cannot-reproduce, as-designed or duplicate records the current user
				// as addressed-by and hands responsibility back to the user who entered the
				// request.
				if (m_userID == - 1)
				{
					com.quavavio.starteam.Server s = m_item.getServer();
					m_userID = s.getSession().getUserID();
					com.quavavio.starteam.User user = s.getUser(m_userID);
					if (user == null)
						m_userID = - 1;
				}
				propertyChanged(m_item.getType().propertyForName(m_pn.CR_ADDRESSED_BY), new java.lang.Integer(m_userID));
				propertyChanged(m_item.getType().propertyForName(m_pn.CR_RESPONSIBILITY), new java.lang.Integer(m_item.getInt(m_pn.CR_ENTERED_BY)));
			}
			else if (status == m_pe.CR_STATUS_FIXED || status == m_pe.CR_STATUS_DOCUMENTED)
			{
				if (m_userID == - 1)
				{
					com.quavavio.starteam.Server s = m_item.getServer();
					m_userID = s.getSession().getUserID();
					com.quavavio.starteam.User user = s.getUser(m_userID);
					if (user == null)
						m_userID = - 1;
				}
				propertyChanged(m_item.getType().propertyForName(m_pn.CR_ADDRESSED_BY), new java.lang.Integer(m_userID));
				// Fixed and Documented do the same as the branch above and also set addressed-in
				// to -2.
				propertyChanged(m_item.getType().propertyForName(m_pn.CR_ADDRESSED_IN), new java.lang.Integer(- 2));
				propertyChanged(m_item.getType().propertyForName(m_pn.CR_RESPONSIBILITY), new java.lang.Integer(m_item.getInt(m_pn.CR_ENTERED_BY)));
			}
			else if (status == m_pe.CR_STATUS_DEFERRED)
			{
				// Deferring only hands responsibility back to the entering user.
				propertyChanged(m_item.getType().propertyForName(m_pn.CR_RESPONSIBILITY), new java.lang.Integer(m_item.getInt(m_pn.CR_ENTERED_BY)));
			}
		}
	}
}
