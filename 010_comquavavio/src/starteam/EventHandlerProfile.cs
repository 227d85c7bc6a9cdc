/*
 * Represents one named profile under an event handler, with its own description and property
 * values kept in a NamedPropertyValues. A profile built by EventHandlerInfo is bound to that
 * handler and unloaded, so its first property access fetches its description and values from the
 * server through the handler's server and name. A profile built by the public constructor, or
 * produced by copy, is detached and marked loaded, so it can be filled locally and then passed to
 * EventHandlerInfo.addProfile, which attaches it and calls update to write it. remove deletes it
 * on the server and detaches it again.
 */
using System;

using com.quavavio.util;

namespace com.quavavio.starteam
{
	public class EventHandlerProfile
	{
		/// <summary>
		/// Null while detached; setEventHandlerInfo sets it once and remove clears it. load, update
		/// and remove all need it set.
		/// </summary>
		internal EventHandlerInfo m_eventHandlerInfo;
		internal NamedPropertyValues m_pv;
		private bool m_bLoaded;

		/// <summary>
		/// Starts unloaded, so the first property access or ToString triggers a server fetch.
		/// </summary>
		internal EventHandlerProfile(EventHandlerInfo eventHandlerInfo, string name, string description)
		{
			m_pv = new NamedPropertyValues(name, description);
			m_eventHandlerInfo = eventHandlerInfo;
		}

		public EventHandlerProfile(string name, string description)
		{
			m_pv = new NamedPropertyValues(name, description);

			// By convention, a new profile is "in sync" with its server,
			// even though it doesn't exist on the server yet.
			m_pv.setPropertyValues(new PropertyValues());
			m_bLoaded = true;
		}

		public virtual EventHandlerProfile copy()
		{
			// The copy is detached, because the public constructor leaves the handler unset, so it
			// has to go through addProfile to reach the server.
			EventHandlerProfile copy = new EventHandlerProfile(getName(), getDescription());
			copyInto(copy);
			return copy;
		}

		internal virtual void copyInto(EventHandlerProfile p)
		{
			// Loads this profile first, so the copy gets the server values and not an empty set.
			load();
			lock (p)
			{
				m_pv.copyInto(p.m_pv);

				// The rule is that copies of profiles are "in sync" with their
				// server equivalents.  Hence, we set this copy's internal propValues.
				p.m_bLoaded = true;
			}
		}

		public virtual bool isEqualTo(EventHandlerProfile p)
		{
			if (p == null)
			{
				return false;
			}

			// Both sides are loaded before comparing, so comparing two profiles may cause two
			// server fetches.
			load();
			p.load();

			return m_pv.isEqualTo(p.m_pv);
		}

		/// <deprecated> Use copy() instead, since duplicate() can be confusing.
		/// </deprecated>
		[Obsolete()]
		public virtual EventHandlerProfile duplicate(string name, string description)
		{
			EventHandlerProfile d = copy();
			// Renaming changes only the local values. The renamed copy is written under the new
			// name once it is added.
			d.m_pv.setName(name);
			d.m_pv.setDescription(description);
			return d;
		}

		internal virtual void setEventHandlerInfo(EventHandlerInfo eventHandlerInfo)
		{
			// Reattaching an attached profile is an internal error. After remove the field is null
			// again, so a removed profile can be added anew.
			if (m_eventHandlerInfo != null)
			{
				Assert.internalError("EventHandlerProfile.setEventHandlerInfo()");
			}
			m_eventHandlerInfo = eventHandlerInfo;
		}

		public virtual void update()
		{
			if (m_eventHandlerInfo == null)
			{
				Assert.internalError("EventHandlerProfile.update(), m_eventHandlerInfo=null");
			}
			// load runs before the command is built, so an unloaded attached profile sends its
			// fetched values and not empty ones.
			load();
			CmdSetEventHandlerProfile cmd = new CmdSetEventHandlerProfile(m_eventHandlerInfo.getServer(),
				m_eventHandlerInfo.getName(), getName(), getDescription(),
				m_pv.getPropertyValues());
			cmd.execute();
		}

		internal virtual void load()
		{
			if (!m_bLoaded)
			{
				lock (this)
				{
					if (!m_bLoaded)
					{
						CmdGetEventHandlerProfile cmd = new CmdGetEventHandlerProfile(m_eventHandlerInfo.getServer(), m_eventHandlerInfo.getName(), getName());
						cmd.execute();
						// The server description replaces the local one, so a setDescription made
						// before the first load is lost.
						setDescription(cmd.getDescription());
						m_pv.setPropertyValues(cmd.getPropertyValues());
						m_bLoaded = true;
					}
				}
			}
		}

		internal virtual void remove()
		{
			CmdDeleteEventHandlerProfile cmd =
				new CmdDeleteEventHandlerProfile(m_eventHandlerInfo.getServer(), m_eventHandlerInfo.getName(), getName());
			cmd.execute();
			m_eventHandlerInfo = null;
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
			return m_pv.ToString();
		}
	}
}
