using System;
namespace com.quavavio.starteam
{
	
	/// <summary> Thrown to indicate that an operation referred to a named or numbered
	/// property on a StarTeam server that was not known.
	/// </summary>
	public class NoSuchPropertyException:java.lang.RuntimeException
	{
		/// <returns> the bogus property name.  Will be <code>null</code> if
		/// the bogus property was specified by ID.
		/// </returns>
		public virtual System.String getPropertyName()
		{
			// Null when the property was given by ID.
			return m_name;
		}
		
		/// <returns> the bogus property ID.  Will be <code>-1</code> if
		/// the bogus property was specified by name.
		/// </returns>
		public virtual int getPropertyID()
		{
			// -1 when the property was given by name.
			return m_nID;
		}
		
		/// <param name="message">
		/// The runtime error message
		/// </param>
        public NoSuchPropertyException(System.String message):base(message)
		{
            NoSuchPropertyException self = this;
            // Sets the name to null and the ID to -1, so this constructor leaves both unknown.
            self.initFields();

        }
        /// <summary>
        /// The type has no property of that name.
        /// </summary>
        public NoSuchPropertyException(System.String typeName, System.String propertyName):base(Res.formatKey("NO_SUCH_PROPERTY_FMT", new object[]{typeName, propertyName}))
        {
            this.initFields();
            m_name = propertyName;
        }

        /// <summary>
        /// The type has no property of that ID.
        /// </summary>
        public NoSuchPropertyException(System.String typeName, int propertyID):base(Res.formatKey("NO_SUCH_PROPERTY_ID_FMT", new object[]{typeName, new java.lang.Integer(propertyID)}))
        {
            this.initFields();
            m_nID = propertyID;
        }

        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]

		private void initFields()
		{
			m_name = null;
			m_nID = - 1;
        }
		
		/// <summary> The bogus property name</summary>
		private System.String m_name;
		
		/// <summary> The bogus property ID</summary>
		private int m_nID;
	}
}
