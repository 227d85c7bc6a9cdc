using System;
using java.lang;

namespace Elrevia.StarTeam
{
	/// <summary>
	/// This exception is thrown when a type is queried on the server by either name or id.
	/// A type  may not be found if either no corresponding value was found in the server or
	/// the current user has insufficient privileges to read it
	/// </summary>
	public class TypeNotFoundException
		: System.Exception
		, Elrevia.StarTeam.Util.JSharp.IWrapper
	{
		static TypeNotFoundException()
		{
			// Initialises the SDK bridge before any constructor creates the underlying exception.
			Elrevia.StarTeam.SDKWrapper.Init();
		}

		object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap()
		{
			return this.m_impl;
		}
		public override string ToString()
		{
			// Goes through Throwable so the text is the library's message, not the .NET Exception
			// text.
			return ((java.lang.Throwable)m_impl).ToString();
		}
		public override bool Equals(object obj)
		{
			Elrevia.StarTeam.TypeNotFoundException that = obj as Elrevia.StarTeam.TypeNotFoundException;
			// Only another TypeNotFoundException wrapper can be equal; the underlying exceptions
			// decide.
			return that != null && this.m_impl.Equals((com.quavavio.starteam.TypeNotFoundException)that);
		}
		public override int GetHashCode()
		{
			return this.m_impl.GetHashCode();
		}

		public static implicit operator com.quavavio.starteam.TypeNotFoundException(Elrevia.StarTeam.TypeNotFoundException arg) { if (arg != null) return arg.m_impl; return null; }

		private com.quavavio.starteam.TypeNotFoundException m_impl = null;

		/// <summary>
		/// The base Exception gets no message here; the details stay in the wrapped exception.
		/// </summary>
		public TypeNotFoundException(com.quavavio.starteam.TypeNotFoundException impl)
		{
			this.m_impl = impl;
		}

		public static TypeNotFoundException Wrap(com.quavavio.starteam.TypeNotFoundException impl)
		{
			if (impl != null)
				return new TypeNotFoundException(impl);
			else
				return null;
		}

		/// <summary>
		/// Instantiates a TypeNotFoundException given a type name
		/// </summary>
		/// <param name="typeName">the name of the type.</param>
		public TypeNotFoundException(System.String typeName)
		{
			// The name-based form; per the docs, TypeID then reads -1.
			m_impl = new com.quavavio.starteam.TypeNotFoundException(typeName);
		} //constructor

		/// <summary>
		/// Instantiates a TypeNotFound Exception given a type ID.
		/// </summary>
		/// <param name="typeID">the ID of the type</param>
		public TypeNotFoundException(int typeID)
		{
			// The ID-based form; TypeName is then undefined.
			m_impl = new com.quavavio.starteam.TypeNotFoundException(typeID);
		} //constructor

		/// <summary>
		/// Returns the ID of the type which was not found.
		/// If no type was specified, this value is undefined.
		/// </summary>
		/// <returns> If the type was specified by name,
		///		  -1, otherwise return the ID of the type.
		/// </returns>
		public int TypeID
		{
			get
			{
				try
				{
					// Returns -1 when the type was given by name.
					return m_impl.getTypeID();
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //getTypeID

		/// <summary>
		/// Returns the name of the type which was not found.
		/// If no name was specified, this value is undefined.
		/// </summary>
		/// <returns> If the type was specified by name,
		///		the name of the type, otherwise this value is undefined.
		/// </returns>	
		public System.String TypeName
		{
			get
			{
				try
				{
					return m_impl.getTypeName();
				}
				catch (java.lang.Throwable e)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
				}
			} //get
		} //getTypeName
	}
}
