using System;
using com.quavavio.starteam;
using com.quavavio.util;

namespace Elrevia.StarTeam {
	using Elrevia.StarTeam.Util.JSharp;

	/// <summary>
	/// A simple typed resource.
	/// </summary>
	public class SimpleTypedResource : TypedResource {
		/// <summary>
		/// A null wrapper converts to null.
		/// </summary>
		public static implicit operator com.quavavio.starteam.SimpleTypedResource(SimpleTypedResource arg) {
			if(arg != null)
				return arg.m_impl;
			return null;
		}

		/// <summary>
		/// Holds the same object as the base field, typed so the ID members can be called on it.
		/// </summary>
		private com.quavavio.starteam.SimpleTypedResource m_impl = null;

		public SimpleTypedResource(com.quavavio.starteam.SimpleTypedResource impl) : base(impl) {
			m_impl = impl;
		}

		/// <summary>
		/// The cast throws if Wrapper.Wrap returns any other wrapper type for this object.
		/// </summary>
		public static SimpleTypedResource Wrap(com.quavavio.starteam.SimpleTypedResource impl) {
			if(impl != null)
				return (SimpleTypedResource) Wrapper.Wrap(impl);
			return null;
		}

		/// <summary>
		/// Initializes a new <code>SimpleTypedResource</code> of the
		/// given type.
		/// </summary>
		/// <param name="type">The resource type.</param>
		public SimpleTypedResource(Type type) : this(new com.quavavio.starteam.SimpleTypedResource((com.quavavio.starteam.Type)type)) {
		}
		/// <summary>
		/// Puts a value into this resource.
		/// </summary>
		/// <param name="propertyID">The numeric indentifier of a property.</param>
		/// <param name="value">The value for this property.</param>
		/// <returns>The value.</returns>
		public virtual Object PutByPropertyID(int propertyID, Object value) {
			try {
				// Same unwrap and rewrap rules as Put, except that the property is chosen by its
				// numeric ID.
				return Wrapper.Wrap(m_impl.putByPropertyID(propertyID, Wrapper.Unwrap(value)));
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}

		/// <summary>
		/// Gets the resource's numeric ID.
		/// </summary>
		/// <returns>The resource's numeric ID.</returns>
		public int ID {
			get {
				try {
					return m_impl.getID();
				}
				catch(java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
