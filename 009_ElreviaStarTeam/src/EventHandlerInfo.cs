namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;
	using Throwable = java.lang.Throwable;

	/// <summary>
	/// The interface to event handler information (not the event handler itself).
	/// </summary>
	public class EventHandlerInfo : IWrapper
	{
		private com.quavavio.starteam.EventHandlerInfo m_impl = null;

		/// <exclude/>
		public EventHandlerInfo(com.quavavio.starteam.EventHandlerInfo impl)
		{
			m_impl = impl;
        }

		/// <summary>
		/// The Java SDK runtime must be set up before this type touches any Java object.
		/// </summary>
		static EventHandlerInfo()
		{
			SDKWrapper.Init();
        }

		/// <exclude/>
		public static EventHandlerInfo Wrap(com.quavavio.starteam.EventHandlerInfo impl)
		{
			// A null result from the SDK stays null.
			if (impl != null)
				return new EventHandlerInfo(impl);
			else
				return null;
		}

		object IWrapper.Unwrap()
		{
			return m_impl;
		}

		/// <exclude/>
		public static implicit operator com.quavavio.starteam.EventHandlerInfo(EventHandlerInfo arg)
		{
			return (arg == null) ? null : arg.m_impl;
		}
				
		/// <summary>Returns a string representation of this info.</summary>
		public override string ToString()
		{
			return m_impl.ToString();
		}
		
		/// <summary>Compares this info to the specified object.</summary>
		public override bool Equals(object obj)
		{
			EventHandlerInfo other = obj as EventHandlerInfo;
			// Equality and hashing follow the Java handler info.
			return (other == null) ? false : m_impl.Equals((com.quavavio.starteam.EventHandlerInfo)other);
		}

		/// <summary>Returns the hash code for this info.</summary>
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		/// <summary>
		/// The key to use when setting the name of the event transmitter.
		/// </summary>
		public static string MPX_TRANSMITTER
		{
			get
			{
				try
				{
					// A static Java field; the setter changes it for every user in the process.
					return com.quavavio.starteam.EventHandlerInfo.MPX_TRANSMITTER;
				}
				catch (Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					com.quavavio.starteam.EventHandlerInfo.MPX_TRANSMITTER = (string)value;
				}
				catch (Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Remove a property from the handler.
		/// </summary>
		/// <param name="propertyName">name of the property</param>
		/// <returns>the previous value, or null.</returns>
		public virtual object RemoveProperty(string propertyName)
		{
			try
			{
				// Values coming back are wrapped into .NET types; a missing property gives null.
				return Wrapper.Wrap(m_impl.removeProperty(propertyName));
			}
			catch (Throwable ex)
			{
				throw Wrapper.Wrap(ex);
			}
		}

		/// <summary>
		/// Add a property.
		/// </summary>
		/// <param name="propertyName">name of the property.</param>
		/// <param name="value">value of the property.</param>
		/// <returns>the previous value, or null.</returns>
		public virtual object PutProperty(string propertyName, object value)
		{
			try
			{
				// The value is unwrapped first so that the SDK gets its own Java object rather
				// than a .NET wrapper.
				return Wrapper.Wrap(m_impl.putProperty(propertyName, Wrapper.Unwrap(value)));
			}
			catch (Throwable ex)
			{
				throw Wrapper.Wrap(ex);
			}
		}

		/// <summary>
		/// Get the value of the specified property.
		/// </summary>
		/// <param name="propertyName">the name of the property.</param>
		/// <returns>the value of the specified property.</returns>
		public virtual object GetProperty(string propertyName)
		{
			try
			{
				return Wrapper.Wrap(m_impl.getProperty(propertyName));
			}
			catch (Throwable ex)
			{
				throw Wrapper.Wrap(ex);
			}
		}

		/// <summary>
		/// Deletes this profile for this handler and removes the
		/// profile from the server.
		/// </summary>
		/// <param name="profile">instance of EventHandlerProfile to be deleted.</param>
		public virtual void DeleteProfile(EventHandlerProfile profile)
		{
			try
			{
				// The profile goes to the SDK through its implicit conversion; null is passed on
				// as null.
				m_impl.deleteProfile(profile);
			}
			catch (Throwable ex)
			{
				throw Wrapper.Wrap(ex);
			}
		}

		/// <summary>
		/// Adds the specified profile to this handler.  Profiles that
		/// exist in this handler are written out to the server.
		/// </summary>
		/// <param name="profile">instance of EventHandlerProfile to
		/// save with given name.</param>
		public virtual void AddProfile(EventHandlerProfile profile)
		{
			try
			{
				m_impl.addProfile(profile);
			}
			catch (Throwable ex)
			{
				throw Wrapper.Wrap(ex);
			}
		}

		/// <summary>
		/// Get the handler profile for the given name
		/// </summary>
		/// <param name="profileName">the name of the profile</param>
		/// <returns>the event profile for the given name</returns>
		public virtual EventHandlerProfile GetProfile(string profileName)
		{
			try
			{
				// A missing profile comes back as null, not as an empty wrapper.
				return EventHandlerProfile.Wrap(m_impl.getProfile(profileName));
			}
			catch (Throwable ex)
			{
				throw Wrapper.Wrap(ex);
			}
		}

		/// <summary>
		/// Saves any changes in this class to the server.
		/// </summary>
		public virtual void Update()
		{
			try
			{
				m_impl.update();
			}
			catch (Throwable ex)
			{
				throw Wrapper.Wrap(ex);
			}
		}

		/// <summary>
		/// Name of the handler (ID used for internationalization
		/// purposes).
		/// </summary>
		public string Name { 
			get
			{
				try
				{
					return m_impl.getName();
				}
				catch (Throwable ex)
				{
					throw Wrapper.Wrap(ex);
				}
			}
		}

		/// <summary>
		/// Returns or allows updating of the description for this handler.
		/// </summary>
		public string Description {
			get
			{
				try
				{
					return m_impl.getDescription();
				}
				catch (Throwable ex)
				{
					throw Wrapper.Wrap(ex);
				}
			}
			set
			{
				try
				{
					m_impl.setDescription(value);
				}
				catch (Throwable ex)
				{
					throw Wrapper.Wrap(ex);
				}
			}
		}

		/// <summary>
		/// Gets the names of the properties associated with
		/// this handler.
		/// </summary>
		public string[] PropertyNames
		{
			get
			{
				try
				{
					// The array comes straight from the SDK with no copy made here.
					return m_impl.getPropertyNames();
				}
				catch (Throwable ex)
				{
					throw Wrapper.Wrap(ex);
				}
			}
		}

		/// <summary>
		/// Gets the names of all saved profiles for this
		/// handler.
		/// </summary>
		public string[] ProfileNames
		{
			get
			{
				try
				{
					return m_impl.getProfileNames();
				}
				catch (Throwable ex)
				{
					throw Wrapper.Wrap(ex);
				}
			}
		}
	}
}
