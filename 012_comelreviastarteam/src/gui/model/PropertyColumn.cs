/*
 * Presents one property of items as a table column, supplying the column title, alignment, each
 * row's short display value and icon, and whether a row is bold. setProperty precomputes the names
 * of the properties the value depends on, and rows that lack those values show empty text and no
 * icon. A column on the exclusive locker property shows a lock-state icon instead of the
 * property's usual icon.
 */
using System;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.view;

namespace com.elrevia.starteam.gui.model
{
    public partial class PropertyColumn : com.elrevia.starteam.gui.model.ITableColumn
    {
        private const string MYLOCK_ICON_FILE = "MyLock.gif";
		private const string UNLOCKED_ICON_FILE = "Unlocked.gif";
		private const string LOCKED_ICON_FILE = "Locked.gif";
		private const string EMPTY_STRING = "";
        
		private com.quavavio.starteam.Property m_prop;
        /// <summary>
        /// Names of the property and the properties it depends on, checked with hasValues before
        /// any value is read.
        /// </summary>
        private string[] m_dependentProps;
		private com.elrevia.starteam.gui.view.IconInfo m_mylock;
		private com.elrevia.starteam.gui.view.IconInfo m_unlocked;
		private com.elrevia.starteam.gui.view.IconInfo m_locked;
		private bool m_isLocker;
		/// <summary>
		/// History columns use the history display form and are never bold.
		/// </summary>
		private bool m_forHistory;
		private string m_title;

        public PropertyColumn(com.quavavio.starteam.Property prop)
            : this(prop, false, null)
        {
        }

        public PropertyColumn(com.quavavio.starteam.Property prop, bool forHistory, string title)
        {
            //setup the File Info Icons
            this.m_mylock = new com.elrevia.starteam.gui.view.IconInfo(MYLOCK_ICON_FILE, 0);
            this.m_unlocked = new com.elrevia.starteam.gui.view.IconInfo(UNLOCKED_ICON_FILE, 0);
            this.m_locked = new com.elrevia.starteam.gui.view.IconInfo(LOCKED_ICON_FILE, 0);

            setProperty(prop);
            this.m_forHistory = forHistory;
            this.m_title = title;
        }

        /// <summary>
        /// Returns empty text instead of a value when item.hasValues rejects the dependent property
        /// names.
        /// </summary>
        public virtual string getDisplayValue(System.Object src)
        {
            if (((src == null) || !(src is com.quavavio.starteam.Item)) || (m_prop == null))
                return "";

            com.quavavio.starteam.Item item = (com.quavavio.starteam.Item)src;

            if (item.hasValues(m_dependentProps))
            {
                if (m_forHistory)
                    return SDKDisplayNames.getShortDisplayValueForHistory(item, m_prop);
                else
                    return SDKDisplayNames.getShortDisplayValue(item, m_prop);
            }
            else
            {
                return "";
            }
        }
		
		/// <summary>
		/// A null property takes precedence over a custom title; otherwise a set title replaces the
		/// SDK display name.
		/// </summary>
		public virtual string getColumnDisplayName()
		{
			if (m_prop == null)
				return "";
			if (m_title != null)
				return m_title;
			return SDKDisplayNames.getPropertyDisplayName(m_prop);
		}
		
		/// <summary>
		/// New items get no icon. On the locker column, -1 means unlocked, the session user's ID
		/// gives the own-lock icon, and any other ID gives the locked icon.
		/// </summary>
		public virtual com.elrevia.starteam.gui.view.IconInfo getIcon(System.Object src)
		{
			if (src == null)
				return null;
			if (m_prop == null)
				return null;
			if (!(src is com.quavavio.starteam.Item))
				return null;
			com.quavavio.starteam.Item item = (com.quavavio.starteam.Item) src;
			if (item.isNew())
				return null;
			if (item.hasValues(m_dependentProps))
			{
				if (m_isLocker)
				{
					int lockerID = item.getInt(item.getPropertyNames().EXCLUSIVE_LOCKER);
					if (lockerID == - 1)
						return m_unlocked;
					else if (item.getServer().getSession().getUserID() == lockerID)
						return m_mylock;
					else
						return m_locked;
				}
				else
					return ItemPropertyIcons.getItemIcon(item, m_prop);
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Only Item rows in non-history columns can be bold, as decided by isUnReadStatus.
		/// </summary>
		public virtual bool isBold(System.Object rowObject)
		{
			if (m_forHistory)
				return false;
			if (rowObject == null || !(rowObject is com.quavavio.starteam.Item))
				return false;
			return isUnReadStatus((com.quavavio.starteam.Item) rowObject);
		}
		
        public virtual bool isPropertyID(int pid)
        {
            if (m_prop == null)
                return false;
            return pid == m_prop.getID();
        }
		
        public virtual com.quavavio.starteam.Property getProperty()
        {
            return m_prop;
        }

        /// <summary>
        /// Recomputes the locker flag, comparing names without regard to case, and the dependent
        /// property names. A null property leaves an empty dependency list and no locker icon.
        /// </summary>
        public virtual void setProperty(com.quavavio.starteam.Property prop)
        {
            m_prop = prop;
            if (prop != null)
            {
                com.quavavio.starteam.Server server = prop.getType().getServer();
                string ntprop = server.getPropertyNames().EXCLUSIVE_LOCKER;
                m_isLocker = m_prop.getName().Equals(ntprop, StringComparison.OrdinalIgnoreCase);
                com.quavavio.starteam.Property[] depends = com.quavavio.starteam.Property.resolveAllDependencies(new com.quavavio.starteam.Property[] { prop });
                m_dependentProps = new string[depends.Length];
                for (int i = 0; i < depends.Length; i++)
                    m_dependentProps[i] = depends[i].getName();
            }
            else
            {
                m_dependentProps = new string[0];
                m_isLocker = false;
            }
        }



        public virtual void setTitle(string title)
        {
            this.m_title = title;
        }

        /// <summary>
        /// A column without a property aligns to the leading edge.
        /// </summary>
        public virtual com.elrevia.starteam.gui.model.HAlign getHorizontalAlignment()
        {
            if (m_prop == null)
            {
                return com.elrevia.starteam.gui.model.HAlign.LEADING;
            }
            else
                return SDKDisplayNames.getHorizontalAlignment(m_prop);
        }

	}
}
