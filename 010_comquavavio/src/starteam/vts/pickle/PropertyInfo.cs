using System;
using System.IO;
using java.io;
using java.lang;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
[assembly: System.Reflection.AssemblyVersion("7.0.0.128")]
namespace com.quavavio.starteam.vts.pickle {
		/// <summary> PropertyInfo is used to represent a single property of an object as
		/// stored by a StarTeam Server.  This object knows how to read and write
		/// itself to an input and output Command object, respectively.
		/// </summary>
	    class PropertyInfo {


			/// <summary> field m_ID is the unique identifier for a Property within a given
			/// StarTeam Repository.
			///
			/// </summary>
			private int m_ID = -1;

			/// <summary> field m_eType is the type of object that this object is.
			///
			/// </summary>
			private int m_eType = 0;

			/// <summary> field m_displayName is the name of this property that is displayed
			/// to the user via a user interface controls.
			///
			/// </summary>
			private string m_displayName = null;

			/// <summary> field m_internalName is the internal name of the property as used by
			/// the StarTeam server.
			///
			/// </summary>
			private string m_internalName = null;

			/// <summary> Field m_nSize for internal use only.
			///
			/// </summary>
			private int m_nSize = 0;

			/// <summary> Field m_pEnumList for internal use only.
			///
			/// </summary>
			private EnumList m_pEnumList = null;

			/// <summary> Field m_pObjInfoList for internal use only.
			///
			/// </summary>
			private ObjectInfoList m_pObjInfoList = null;

			/// <summary> Field m_objectTableID for internal use only.
			///
			/// </summary>
			private int m_objectTableID = 0;

			/// <summary> Field m_enumMap for internal use only.
			///
			/// </summary>
			private Hashtable m_enumMap = null;

			/// <summary> Field m_userMap for internal use only.
			///
			/// </summary>
			private Hashtable m_userMap = null;

			
						public virtual string getName()
						{
							return m_displayName;
						}
					

			
						public virtual int getType()
						{
							return m_eType;
						}
					



			/// <summary> The default constructor for this object.
			/// </summary>
			public PropertyInfo()
			{
				// The field initializers set m_ID to -1, but a default-constructed object always
				// ends up with ID 0.
				m_ID = 0;
				m_eType = 0;
			}



					public virtual int getID()
					{
						return m_ID;
					}

					public virtual void setID(int id)
					{
						m_ID = id;
					}

					public virtual void setType(int eType)
					{
						m_eType = eType;
					}

					public virtual string getInternalName()
					{
						return m_internalName;
					}

					public virtual void setInternalName(string name)
					{
						m_internalName = name;
					}

					public virtual void setName(string name)
					{
						m_displayName = name;
					}

					public virtual int getSize()
					{
						return m_nSize;
					}

					public virtual void setSize(int size)
					{
						m_nSize = size;
					}

					internal virtual EnumList getEnumList()
					{
						return m_pEnumList;
					}

					internal virtual ObjectInfoList getObjectInfoList()
					{
						return m_pObjInfoList;
					}

					public override string ToString()
					{
						string sNewline = java.lang.System.getProperty("line.separator");
						StringBuffer buf = new StringBuffer();
						buf.append(ObjectImpl.jloToString(this) + sNewline);
						buf.append(" ID: " + m_ID + sNewline);
						buf.append(" Name: " + m_displayName + sNewline);
						buf.append(" InternalName: " + m_internalName + sNewline);
						buf.append(" Type: " + m_eType + sNewline);
						buf.append(" Size: " + m_nSize + sNewline);
						if (m_pEnumList != null)
							buf.append(" EnumList: " + m_pEnumList + sNewline);
						if (m_pObjInfoList != null)
							buf.append(" ObjectInfoList: " + m_pObjInfoList + sNewline);
						return buf.ToString();
					}

					/// <summary> This method knows how to read the PropertyInfo object from
					/// a Command stream.  This method must be coded such that
					/// it reads the object in exactly how the other end of the
					/// stream wrote it.
					///
					/// </summary>
					/// <param name="store">The input stream to read this object from.
					///
					/// </param>
					/// <returns> The newly created PropertyInfo object returned from the server
					///
					/// </returns>
					/// <exception cref="java.io.IOException">   if something bad happens.  The actual
					/// exceptions thrown are sub-classes such as
					/// EOFException, ConnectException, etc.
					///
					/// </exception>
					[JavaThrownExceptions("1;java/io/IOException;")]
					internal static PropertyInfo read(Command store)
					{
						PropertyInfo ret = new PropertyInfo();
						ret.readGuts(store);
						return ret;
					}

					/// <summary> This method knows how to read a property list Command stream.
					///
					/// </summary>
					/// <param name="cmd">The input stream to read this object from.
					///
					/// </param>
					/// <returns> The newly created array of PropertyInfo objects returned
					/// from the server
					///
					/// </returns>
					/// <exception cref="java.io.IOException">   if something bad happens.  The actual
					/// exceptions thrown are sub-classes such as
					/// EOFException, ConnectException, etc.
					///
					/// </exception>
					[JavaThrownExceptions("1;java/io/IOException;")]
					public static PropertyInfo[] readPropertyList(Command cmd)
					{
						// A negative count is rejected before allocation. A count of zero yields
						// an empty array and reads nothing more.
						int count = cmd.readInt();
						PropertyInfo property;
						PropertyInfo[] propertyList;
						int i;
						if (count < 0)
							throw new java.lang.NegativeArraySizeException();
						propertyList = new PropertyInfo[count];
						for (i = 0; i < count; ++i)
						{
							// Each entry is read in full before the next one starts, so one
							// malformed entry shifts every later read.
							property = read(cmd);
							propertyList[i] = property;
						}
						return propertyList;
					}

					/// <summary> This method knows how to read the contents of the PropertyInfo that
					/// is stored in the Command stream.  This method is separated from
					/// read() because it's needed by sub-classes that need to read
					/// the guts but not construct a new object.
					///
					/// </summary>
					/// <param name="store">The input stream to read this object from.
					///
					/// </param>
					/// <exception cref="java.io.IOException">   if something bad happens.  The actual
					/// exceptions thrown are sub-classes such as
					/// EOFException, ConnectException, etc.
					///
					/// </exception>
					[JavaThrownExceptions("1;java/io/IOException;")]
					public virtual void readGuts(Command store)
					{
						// The field order here is the wire order and must match the writer on the
						// server exactly.
						m_ID = store.readInt();
						m_displayName = store.readString();
						m_internalName = store.readString();
						m_objectTableID = store.readInt();
						m_eType = store.readInt();
						m_nSize = store.readInt();
						// These are cleared first so that a reused object never keeps lists from
						// an earlier read when the presence flag is false.
						m_pEnumList = null;
						m_pObjInfoList = null;
						// The presence flag decides whether any type-specific payload follows.
						// When it is false, nothing more is read for this property.
						bool e = store.readBoolean();
						if (e)
						{
							int type = m_eType;
							switch (type)
							{

								case 2:
									m_pEnumList = EnumList.read(store);
									break;
							
								case 3:
									// Type 3 carries a second presence flag before its object
									// list. Types 4 and 10 have no such flag.
									e = store.readBoolean();
									if (e)
									{
										m_pObjInfoList = ObjectInfoList.read(store);
									}
									break;

								case 4:
							
								case 10:
									m_pObjInfoList = ObjectInfoList.read(store);
									break;

								default:
									// An unknown type with the presence flag set consumes no
									// payload, so the stream may be misaligned after this point.
									com.quavavio.util.Assert.internalError("PropertyInfo.readGuts(), m_eType=" + m_eType);
									break;
							
							}
						}
					}

					/// <summary> This method knows how to write the PropertyInfo object to a
					/// Command stream.  This method must be coded such that it
					/// writes the object in exactly how the other end of the stream
					/// will expect it.
					///
					/// </summary>
					/// <param name="store">The output stream to write this object to.
					///
					/// </param>
					/// <exception cref="java.io.IOException">   if something bad happens.  The actual
					/// exceptions thrown are sub-classes such as
					/// EOFException, ConnectException, etc.
					///
					/// </exception>
					[JavaThrownExceptions("1;java/io/IOException;")]
					public virtual void writeGuts(Command store)
					{
						// The write layout differs from readGuts. It has no object table ID, and
						// the size is written last and only for default types.
						store.writeInt(m_ID);
						store.writeString(m_displayName);
						store.writeString(m_internalName);
						store.writeInt(m_eType);
						int present;
						int type = m_eType;
						switch (type)
						{

							case 2:
								// Type 2 assumes m_pEnumList is non-null. A property of this type
								// read without an enum list would fail here.
								m_pEnumList.writeGuts(store);
								break;
							
							case 3:
							
							case 4:
							
							case 10:
								if (m_pObjInfoList == null)
								{
									present = 0;
								}
								else
								{
									present = 1;
								}
								// The presence marker is written as an int (0 or 1), while
								// readGuts reads presence as a boolean.
								store.writeInt(present);
								if (m_pObjInfoList != null)
								{
									m_pObjInfoList.writeGuts(store);
								}
								break;

							default:
								store.writeInt(m_nSize);
								break;
						
						}
					}
				
				/// <summary> The methods required for being clone-able.  Because Object.clone()
				/// is a protected member, our object must redefine this method
				/// and increase the visibility so that other objects can call
				/// the clone method on us.
				/// </summary>
				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
				protected internal new virtual object MemberwiseClone()
				{
					// This runs the runtime's clone check first, so a CloneNotSupportedException
					// surfaces before the shallow copy is made.
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
			}
}
