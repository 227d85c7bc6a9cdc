namespace com.quavavio.starteam
{
	/// <summary>
	/// The server has no type of the given name or class ID.
	/// </summary>
	public class TypeNotFoundException : java.lang.RuntimeException
	{
		private string m_typeName;
		private int m_typeID;

		public TypeNotFoundException(string typeName) : base(Res.formatKey("TYPE_NOT_FOUND_FMT", new object[] { typeName }))
		{
			m_typeName = typeName;
			m_typeID = -1;
		}

		public TypeNotFoundException(int typeID) : base(Res.formatKey("TYPE_ID_NOT_FOUND_FMT", new object[] { new java.lang.Integer(typeID) }))
		{
			m_typeName = null;
			m_typeID = typeID;
		}

		internal TypeNotFoundException(string typeName, Server server) : this(typeName)
		{
		}

		internal TypeNotFoundException(int typeID, Server server) : this(typeID)
		{
		}

		/// <returns> the type name asked for, or null when a class ID was asked for </returns>
		public virtual string getTypeName()
		{
			return m_typeName;
		}

		/// <returns> the class ID asked for, or -1 when a name was asked for </returns>
		public virtual int getTypeID()
		{
			return m_typeID;
		}
	}
}
