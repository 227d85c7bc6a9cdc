namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;
	using Throwable = java.lang.Throwable;

	/// <summary>
	/// This class acts as a container of named properties associated 
	/// with an event handler.
	/// </summary>
	public class EventHandlerProfile : IWrapper
	{
		private com.quavavio.starteam.EventHandlerProfile m_impl = null;

		/// <exclude/>
		public EventHandlerProfile(com.quavavio.starteam.EventHandlerProfile impl)
		{
			m_impl = impl;
        }

		/// <summary>
		/// The Java SDK runtime must be set up before any profile is built, including by the name
		/// and description constructor.
		/// </summary>
		static EventHandlerProfile()
		{
			SDKWrapper.Init();
        }

		/// <exclude/>
		public static EventHandlerProfile Wrap(com.quavavio.starteam.EventHandlerProfile impl)
		{
			// A null result from the SDK stays null.
			if (impl != null)
				return new EventHandlerProfile(impl);
			else
				return null;
		}

		object IWrapper.Unwrap()
		{
			return m_impl;
		}

		/// <exclude/>
		public static implicit operator com.quavavio.starteam.EventHandlerProfile(EventHandlerProfile arg)
		{
			return (arg == null) ? null : arg.m_impl;
		}
				
		/// <summary>Returns a string representation of this profile.</summary>
		public override string ToString()
		{
			return m_impl.ToString();
		}
		
		/// <summary>Compares this profile to the specified object.</summary>
		public override bool Equals(object obj)
		{
			EventHandlerProfile other = obj as EventHandlerProfile;
			// Equals follows the Java object's equals; IsEqualTo calls the SDK's own comparison.
			return (other == null) ? false : m_impl.Equals((com.quavavio.starteam.EventHandlerProfile)other);
		}

		/// <summary>Returns the hash code for this profile.</summary>
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		/// <summary>
		/// Creates a new profile using the given name and description.
		/// </summary>
		/// <param name="name">Unique name of the profile</param>
		/// <param name="description">Description of the profile</param>
		public EventHandlerProfile(string name, string description)
		{
			// Builds a local profile only; nothing reaches the server until it is added to a
			// handler or Update is called.
			m_impl = new com.quavavio.starteam.EventHandlerProfile(name, description);
		}

		/// <summary>
		/// Removes the existing property if it is present.  This has
		/// no effect on the server until you call update().
		/// </summary>
		/// <param name="propertyName">name of the property to remove</param>
		/// <returns>the value of the removed property or null</returns>
		public virtual object RemoveProperty(string propertyName)
		{
			try
			{
				return Wrapper.Wrap(m_impl.removeProperty(propertyName));
			}
			catch (Throwable ex)
			{
				throw Wrapper.Wrap(ex);
			}
		}

		/// <summary>
		/// Add (or update) the named property in the profile.  This
		/// has no effect on the server until you call update().
		/// </summary>
		/// <param name="propertyName">the property to add or update</param>
		/// <param name="value">the value of the property</param>
		/// <returns>the value of the previous property or null</returns>
		public virtual object PutProperty(string propertyName, object value)
		{
			try
			{
				// The value is unwrapped so that the Java profile stores SDK objects, and the
				// previous value is wrapped back.
				return Wrapper.Wrap(m_impl.putProperty(propertyName, Wrapper.Unwrap(value)));
			}
			catch (Throwable ex)
			{
				throw Wrapper.Wrap(ex);
			}
		}

		/// <summary>
		/// Gets the value of the specified property.
		/// </summary>
		/// <param name="propertyName">the name of the property for which to get
		/// the value</param>
		/// <returns>the value of the specified property or null</returns>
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
		/// Returns whether the specified EventHandlerProfile is equal
		/// to this EventHandlerProfile.
		/// </summary>
		/// <param name="p">profile to compare with this profile</param>
		/// <returns>true if the profiles are equal</returns>
		public virtual bool IsEqualTo(EventHandlerProfile p)
		{
			try
			{
				// A null argument is passed to the SDK as a null reference.
				return m_impl.isEqualTo(p);
			}
			catch (Throwable ex)
			{
				throw Wrapper.Wrap(ex);
			}
		}

		/// <summary>
		/// Returns a deep copy of this EventHandlerProfile object.
		/// </summary>
		/// <returns>a copy of this profile</returns>
		public virtual EventHandlerProfile Copy()
		{
			try
			{
				// Wraps the Java copy, so changes to the result leave this profile untouched.
				return Wrap(m_impl.copy());
			}
			catch (Throwable ex)
			{
				throw Wrapper.Wrap(ex);
			}
		}

		/// <summary>
		/// Returns the profile name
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
		/// Gets or sets the description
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
		/// Gets the names (keys) of the properties contained in
		/// this profile.
		/// </summary>
		public string[] PropertyNames
		{
			get
			{
				try
				{
					return m_impl.getPropertyNames();
				}
				catch (Throwable ex)
				{
					throw Wrapper.Wrap(ex);
				}
			}
		}
	}
}
