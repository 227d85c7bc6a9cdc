namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;
	using Throwable = java.lang.Throwable;

	/// <summary>
	/// Represents an enumerated item within the StarTeam SDK.
	/// A custom enumerated field truly contains this type of value.
	/// </summary>
	public class EnumeratedValue : IWrapper
	{
		private com.quavavio.starteam.EnumeratedValue m_impl = null;

		/// <exclude/>
		public EnumeratedValue(com.quavavio.starteam.EnumeratedValue impl)
		{
			m_impl = impl;
        }

		/// <summary>
		/// The Java SDK runtime must be set up before the first Java object is built.
		/// </summary>
		static EnumeratedValue()
		{
			SDKWrapper.Init();
        }

		/// <exclude/>
		public static EnumeratedValue Wrap(com.quavavio.starteam.EnumeratedValue impl)
		{
			// Keeps a null result from the SDK as null rather than wrapping it.
			if (impl != null)
				return new EnumeratedValue(impl);
			else
				return null;
		}

		object IWrapper.Unwrap()
		{
			return m_impl;
		}

		/// <exclude/>
		public static implicit operator com.quavavio.starteam.EnumeratedValue(EnumeratedValue arg)
		{
			// A null wrapper converts to null so that optional values can be passed through.
			return (arg == null) ? null : arg.m_impl;
		}
				
		/// <summary>Returns a string representation of this enumerated value.</summary>
		public override string ToString()
		{
			return m_impl.ToString();
		}
		
		/// <summary>Compares this enumerated value to the specified object.</summary>
		public override bool Equals(object obj)
		{
			EnumeratedValue other = obj as EnumeratedValue;
			// Equality and hashing follow the Java value, not the wrapper instance.
			return (other == null) ? false : m_impl.Equals((com.quavavio.starteam.EnumeratedValue)other);
		}

		/// <summary>Returns the hash code for this enumerated value.</summary>
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		/// <summary>
		/// Instantiates a new instance using the specified
		/// integer code and translations.
		/// </summary>
		/// <param name="code">The integer code of the item
		/// being instantiated.</param>
		/// <param name="translations">The translations for the
		/// item being instantiated.</param>
		public EnumeratedValue(int code, Translations translations)
		{
			// The translations wrapper is unwrapped through its conversion, so null is passed on
			// as null.
			m_impl = new com.quavavio.starteam.EnumeratedValue(code,
				(com.quavavio.starteam.Translations)translations);
		}

		/// <summary>
		/// Returns a deep copy of this EnumeratedValue
		/// object.
		/// </summary>
		public virtual EnumeratedValue Copy()
		{
			try
			{
				// Wraps the Java copy, so changes to the result leave this value untouched.
				return Wrap(m_impl.copy());
			}
			catch (Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}

		/// <summary>
		/// Returns or allows updating of the translations for the specified
		/// instance.
		/// </summary>
		public Translations Translations
		{
			get
			{
				try
				{
					// A new wrapper on each read, around whatever Java object the SDK returns.
					return Translations.Wrap(m_impl.getTranslations());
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
					// The setters change only the Java object; the casts on value are no-ops.
					m_impl.setTranslations((com.quavavio.starteam.Translations)value);
				}
				catch (Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Returns or allows updating of the enabled state of the specified
		/// instance.
		/// </summary>
		public bool Enabled
		{
			get
			{
				try
				{					
					return m_impl.getEnabled();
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
					m_impl.setEnabled((bool)value);
				}
				catch (Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Returns or allows updating of the description property for the
		/// specified instance.
		/// </summary>
		public string Description
		{
			get
			{
				try
				{
					return m_impl.getDescription();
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
					m_impl.setDescription(value);
				}
				catch (Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Returns the name to display for the specified instance based
		/// on the current translation language.
		/// </summary>
		public string DisplayName
		{
			get
			{
				try
				{
					return m_impl.getDisplayName();
				}
				catch (Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Returns or allows updating of the integer value associated with
		/// the specified instance.
		/// </summary>
		public int Code
		{
			get
			{
				try
				{
					return m_impl.getCode();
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
					m_impl.setCode((int)value);
				}
				catch (Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

	}
}
