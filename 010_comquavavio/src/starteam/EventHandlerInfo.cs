/*
 * Represents one server event handler and its properties, and gives access to the profiles filed
 * under it. The handler's properties are fetched from the server once, on first need, by load;
 * every property getter, setter and ToString calls load first, so local edits always apply on top
 * of the fetched values, and update writes the whole set back. Profile names and descriptions are
 * cached in a table that getProfileNames fills and getProfile reads; addProfile and deleteProfile
 * clear the table so the next lookup fetches it again.
 */
using System.Collections;

namespace com.quavavio.starteam
{
	public class EventHandlerInfo
	{
		public static string MPX_TRANSMITTER;

		/// <summary>
		/// Maps each profile name to its description. Null means the table is stale, and getProfile
		/// then refills it through getProfileNames.
		/// </summary>
		internal Hashtable m_namedDescriptions;
		internal Server m_server;

		internal NamedPropertyValues m_pv;
		/// <summary>
		/// Set once, after the first successful fetch, and never reset here, so later changes on
		/// the server are not reread.
		/// </summary>
		private bool m_bLoaded;
		private static string[] m_emptyPropertyNames = {  };

		internal EventHandlerInfo(Server server, string name, string description)
		{
			m_pv = new NamedPropertyValues(name, description);
			m_server = server;
		}

		internal virtual Server getServer()
		{
			return m_server;
		}

		/// <summary>
		/// Double-checked: the outer test skips the lock once loaded, and the inner test stops a
		/// second thread that waited on the lock from fetching again.
		/// </summary>
		internal virtual void load()
		{
			if (!m_bLoaded)
			{
				lock (this)
				{
					if (!m_bLoaded)
					{
						CmdGetEventHandlerProps cmd = new CmdGetEventHandlerProps(getServer(), getName(),
							m_emptyPropertyNames);
						cmd.execute();
						m_pv.setPropertyValues(cmd.getPropertyValues());
						m_bLoaded = true;
					}
				}
			}
		}

		public virtual void update()
		{
			load();
			// Sends the full current property set, which is the fetched values plus any local
			// edits.
			CmdSetEventHandlerProps cmd = new CmdSetEventHandlerProps(getServer(), getName(), m_pv.getPropertyValues());
			cmd.execute();
		}

		public virtual string[] getProfileNames()
		{
			CmdGetEventHandlerProfileNames cmd = new CmdGetEventHandlerProfileNames(getServer(), getName());
			cmd.execute();

			// Each call replaces the cache. Names and descriptions are paired by index, so the
			// description array must be at least as long as the name array.
			m_namedDescriptions = new Hashtable();

			string[] names = cmd.getNames();
			string[] descriptions = cmd.getDescriptions();
			for (int i = 0; i < names.Length; i++)
			{
				m_namedDescriptions[names[i]] = descriptions[i];
			}
			return names;
		}

		public virtual EventHandlerProfile getProfile(string profileName)
		{
			if (m_namedDescriptions == null)
			{
				getProfileNames();
			}
			// An unknown name gives null, and so does a profile added on the server after the
			// cache was filled, until the cache is cleared.
			if (m_namedDescriptions.ContainsKey(profileName))
			{
				return new EventHandlerProfile(this, profileName, (string) m_namedDescriptions[profileName]);
			}

			return null;
		}

		public virtual void addProfile(EventHandlerProfile profile)
		{
			// setEventHandlerInfo treats a profile that is already attached as an internal error,
			// so only a detached profile can be added.
			profile.setEventHandlerInfo(this);
			profile.update();
			clearProfileList();
		}

		public virtual void deleteProfile(EventHandlerProfile profile)
		{
			profile.remove();
			clearProfileList();
		}

		internal virtual void clearProfileList()
		{
			m_namedDescriptions = null;
		}

		public virtual string getName()
		{
			return m_pv.getName();
		}

		public virtual string getDescription()
		{
			return m_pv.getDescription();
		}

		public virtual void setDescription(string description)
		{
			m_pv.setDescription(description);
		}

		public virtual string[] getPropertyNames()
		{
			load();
			return m_pv.getPropertyNames();
		}

		public virtual object getProperty(string propertyName)
		{
			load();
			return m_pv.getProperty(propertyName);
		}

		public virtual object putProperty(string propertyName, object value)
		{
			load();
			return m_pv.putProperty(propertyName, value);
		}

		public virtual object removeProperty(string propertyName)
		{
			load();
			return m_pv.removeProperty(propertyName);
		}

		public override string ToString()
		{
			load();
			string result = "Server: " + getServer().getAddress();
			result = result + ", " + m_pv;
			return result;
		}
	}
}
