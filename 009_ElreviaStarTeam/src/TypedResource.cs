using System;
using com.quavavio.starteam;
using com.quavavio.util;

namespace Elrevia.StarTeam {
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;
	/// <summary>
	/// Represents a typed object, whose property values can be read
	/// and written by property name.
	/// </summary>

	public abstract class TypedResource : IWrapper {
		/// <summary>
		/// Runs SDKWrapper.Init before any member of this type is first used.
		/// </summary>
		static TypedResource() {
			SDKWrapper.Init();
		}

		object IWrapper.Unwrap() {
			return m_impl;
		}
		public override string ToString() {
			return m_impl.ToString();
		}

		/// <summary>
		/// Equality and the hash code are delegated to the wrapped toolkit object, so the two stay
		/// consistent.
		/// </summary>
		public override bool Equals(Object obj) {
			TypedResource tr = obj as TypedResource;
			return tr != null && ((object)m_impl).Equals((object)(com.quavavio.starteam.TypedResource)tr);
		}

		public override int GetHashCode() {
			return m_impl.GetHashCode();
		}

		/// <summary>
		/// A null wrapper converts to null.
		/// </summary>
		public static implicit operator com.quavavio.starteam.TypedResource(TypedResource arg) {
			if(arg != null)
				return arg.m_impl;
			return null;
		}

		private com.quavavio.starteam.TypedResource m_impl = null;

		public TypedResource(com.quavavio.starteam.TypedResource impl) {
			m_impl = impl;
		}

		/// <summary>
		/// Creates a copy of this object.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public virtual object Clone() {
			try {
				// Clones through the toolkit's CacheRef, so the wrapped object must be a CacheRef
				// or the cast throws. The copy is rewrapped, so it comes back as a wrapper type
				// and not as a toolkit object.
				return Wrapper.Wrap(((System.ICloneable)m_impl).Clone());
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// Removes a given integer value from the specified integer array.
		/// </summary>
		/// <param name="countProperty">
		/// The count of integer values in this array.
		/// </param>
		/// <param name="dataProperty">
		/// The array of integer values.
		/// </param>
		/// <param name="value">
		/// The value to remove from the array.
		/// </param>
		public virtual void RemoveFromIntArray(String countProperty,
				String dataProperty, int value) {
			// The countProperty and dataProperty pair name the count and the data of one stored
			// integer list, and the toolkit updates them together.
			try {
				m_impl.removeFromIntArray(countProperty, dataProperty,
					value);
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// Adds a given integer value to the specified integer array.
		/// </summary>
		/// <param name="countProperty">
		/// The count of integer values in this array.
		/// </param>
		/// <param name="dataProperty">
		/// The array of integer values.
		/// </param>
		/// <param name="value">
		/// The value to add to the array.
		/// </param>
		public virtual void AddToIntArray(String countProperty,
				String dataProperty, int value) {
			try {
				m_impl.addToIntArray(countProperty, dataProperty, value);
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}

		/// <summary>
		/// Gets the type names object for this type.
		/// </summary>
		/// <returns>The type names object for this type.</returns>
		public TypeNames TypeNames {
			get {
				try {
					return TypeNames.Wrap(m_impl.getTypeNames());
				}
				catch(java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}
		/// <summary>
		/// Get the string display name for an enumerated value.
		/// </summary>
		/// <param name="propertyName">The property to evaluate.</param>
		/// <param name="value">The enumerated value.</param>
		/// <returns>The enumerated value's display name.</returns>
		public virtual String GetEnumDisplayName(String propertyName, int value) {
			try {
				return m_impl.getEnumDisplayName(propertyName, value);
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// Gets a supported set of values for an enumerated or flag property.
		/// </summary>
		/// <param name="propertyName">The property to evaluate.</param>
		/// <returns>An integer array.</returns>
		public virtual int[] GetPossibleValues(String propertyName) {
			try {
				return m_impl.getPossibleValues(propertyName);
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// Gets an integer array from this resource.
		/// </summary>
		/// <param name="propertyName">
		/// The name of an integer array property in this resource's type.
		/// </param>
		/// <returns>
		/// The integer array value.
		/// </returns>
		public virtual int[] GetIntArray(String propertyName) {
			try {
				return m_impl.getIntArray(propertyName);
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// Gets a byte array from this resource.
		/// </summary>
		/// <param name="propertyName">
		/// The name of a byte array property in this resource's type.
		/// </param>
		/// <returns>
		/// The byte array value.
		/// </returns>
		public virtual byte[] GetByteArray(String propertyName) {
			try {
				// SByteArrayAdapter converts the toolkit's signed bytes into a .NET byte array.
				return (byte[]) new SByteArrayAdapter(m_impl.getByteArray(propertyName));
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// Gets a double float value from this resource.
		/// </summary>
		/// <param name="propertyName">
		/// The name of a double float property in this resource's type.
		/// </param>
		/// <returns>
		/// The double float value.
		/// </returns>
		public virtual double GetDouble(String propertyName) {
			try {
				return m_impl.getDouble(propertyName);
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// Gets a date value from this resource.
		/// </summary>
		/// <param name="propertyName">
		/// The name of a date property in this resource's type.
		/// </param>
		/// <returns>
		/// The date value.
		/// </returns>
		public virtual DateTime GetOLEDate(String propertyName) {
			try {
				// OLEDateAdapter converts the toolkit's OLE date value into a DateTime.
				return (DateTime) new OLEDateAdapter(m_impl.getOLEDate(propertyName));
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}

		/// <summary>
		/// Gets the property names object for this type.
		/// </summary>
		/// <returns>The propery names object for this type.</returns>
		public PropertyNames PropertyNames {
			get {
				try {
					return PropertyNames.Wrap(m_impl.getPropertyNames());
				}
				catch(java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}
		/// <summary>
		/// Gets a string value from this resource.
		/// </summary>
		/// <param name="propertyName">
		/// The name of a string property in this resource's type.
		/// </param>
		/// <returns>
		/// The string value.
		/// </returns>
		public virtual String GetString(String propertyName) {
			try {
				return m_impl.getString(propertyName);
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// Gets an integer value from this resource.
		/// </summary>
		/// <param name="propertyName">
		/// The name of an integer property in this resource's type.
		/// </param>
		/// <returns>
		/// The integer value.
		/// </returns>
		public virtual int GetInt(String propertyName) {
			try {
				return m_impl.getInt(propertyName);
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// Puts a value into this resource.
		/// </summary>
		/// <param name="propertyName">
		/// The name of a property in this resource's type.
		/// </param>
		/// <param name="value">The value for this property.</param>
		public virtual Object Put(String propertyName, Object value) {
			try {
				// Wrapper values are unwrapped before they are stored, and the toolkit's return
				// value is wrapped again, so callers only deal with wrapper types.
				return Wrapper.Wrap(m_impl.put(propertyName, Wrapper.Unwrap(value)));
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// Gets a value from this resource.
		/// </summary>
		/// <param name="propertyName">
		/// The name of a property in this resource's type.
		/// </param>
		/// <returns>The value of this property.</returns>
		public virtual Object Get(String propertyName) {
			try {
				// The raw value is passed through Wrapper.Wrap, so toolkit objects are returned as
				// their wrappers.
				return Wrapper.Wrap(m_impl.get(propertyName));
			}
			catch(java.lang.Throwable e) {
				throw Wrapper.Wrap(e);
			}
		}
		/// <summary>
		/// Gets the type object for this resource.
		/// </summary>
		/// <returns>The type this resource is made upon.</returns>
		public Type Type {
			get {
				try {
					return Type.Wrap(m_impl.getType());
				}
				catch(java.lang.Throwable e) {
					throw Wrapper.Wrap(e);
				}
			}
		}
		/// <summary>
		/// Indexer for the specified property.
		/// </summary>
		/// <param name="index">The property's name.</param>
		/// <returns>The resulting value.</returns>
		public Object this[String index] {
			// Same as Get and Put. The value the setter receives back from Put is discarded.
			get {
				return Get(index);
			}
			set {
				Put(index, value);
			}
		}
	}
}
