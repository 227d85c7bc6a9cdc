/*
 * Holds the fields of one filter: name, ID, owner user ID, query ID, context, and arrays of column
 * and group/sort entries. An ID of -1 marks a filter as new (isNew), and a user ID of -1 marks it
 * public. readFilter builds an instance from a server command through readGuts, and writeGuts
 * sends the same fields in the same order. Filter uses copy for its pending-edit copy.
 */
namespace com.quavavio.starteam
{
	using com.quavavio.starteam.vts.comm;
	using com.quavavio.util;
	using System;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;
	using java.io;
	using System.ComponentModel;

    [JavaFlags(32)]
    internal partial class Filter_Data : NamedCacheable
	{
		

		
		internal override object copy()
		{
			// base.copy gives the duplicate. Both arrays are then rebuilt from each element's own
			// copy(), so the duplicate shares neither array with the source.
			com.quavavio.starteam.Filter_Data copyFilter = (com.quavavio.starteam.Filter_Data)base.copy();
            {
                copyFilter.m_groupSortInfo = new com.quavavio.starteam.GroupSortInfo[m_groupSortInfo.Length];
                for (int i = 0; i < m_groupSortInfo.Length; i++)
                {
                    copyFilter.m_groupSortInfo[i] = m_groupSortInfo[i].copy();
                }
            }
            {
                copyFilter.m_columnInfo = new com.quavavio.starteam.ColumnInfo[m_columnInfo.Length];
                for (int i = 0; i < m_columnInfo.Length; i++)
                {
                    copyFilter.m_columnInfo[i] = m_columnInfo[i].copy();
                }
            }
			return copyFilter;
		}
		
		
		/// <summary>
		/// The ID stays -1 from initFields, so a filter built here counts as new until setID.
		/// </summary>
		public Filter_Data(string name, int context, int userID)
		{
			initFields();
			if (name == null)
			{
				com.quavavio.util.Assert.nullArgument("String");
			}
			m_name = name;
			m_context = context;
			m_userID = userID;
		}
		
		[JavaFlags(0)]
		internal Filter_Data(com.quavavio.starteam.Filter_Data filter)
		{
			// Scalar fields are copied. The arrays are new but hold the same element objects,
			// unlike copy(), which copies each element.
			initFields();
			m_name = filter.m_name;
			m_id = filter.m_id;
			m_userID = filter.m_userID;
			m_queryID = filter.m_queryID;
			m_context = filter.m_context;
			{
                m_groupSortInfo = new com.quavavio.starteam.GroupSortInfo[filter.m_groupSortInfo.Length];
                System.Array.Copy(filter.m_groupSortInfo, 0, m_groupSortInfo, 0, filter.m_groupSortInfo.Length);
            }
			{
                m_columnInfo = new com.quavavio.starteam.ColumnInfo[filter.m_columnInfo.Length];
                System.Array.Copy(filter.m_columnInfo, 0, m_columnInfo, 0, filter.m_columnInfo.Length);
            }
		}
		
		public virtual bool isPublic()
		{
			// -1 is the marker set by makePublic and by Filter's constructor for public filters.
			return (m_userID == - 1);
		}
		
		internal override int getID()
		{
			return m_id;
		}
		
		public virtual int getUserID()
		{
			return m_userID;
		}
		
		public override string getName()
		{
			return m_name;
		}
		
		public virtual void setName(string name)
		{
			m_name = name;
		}
		
		public virtual int getQueryID()
		{
			return m_queryID;
		}
		
		public virtual void setQueryID(int queryID)
		{
			m_queryID = queryID;
		}
		
		public virtual int getContext()
		{
			return m_context;
		}
		
		public virtual void setContext(int context)
		{
			m_context = context;
		}
		
		public virtual com.quavavio.starteam.GroupSortInfo[] getGroupSortInfo()
		{
			return m_groupSortInfo;
		}
		
		public virtual void setGroupSortInfo(com.quavavio.starteam.GroupSortInfo[] info)
		{
			// Stores the array given, not a copy.
			m_groupSortInfo = info;
		}
		
		public virtual com.quavavio.starteam.ColumnInfo[] getColumnInfo()
		{
			return m_columnInfo;
		}
		
		public virtual void setColumnInfo(com.quavavio.starteam.ColumnInfo[] info)
		{
			m_columnInfo = info;
		}
		
		public virtual void clearColumns()
		{
			{
                // Empty arrays rather than null keep every Length loop here and in Filter working.
                m_columnInfo = new com.quavavio.starteam.ColumnInfo[0];
            }
		}
		
		public virtual void clearGroupSortInfo()
		{
			{
                m_groupSortInfo = new com.quavavio.starteam.GroupSortInfo[0];
            }
		}
		
		public virtual bool isNew()
		{
			// The ID is -1 from initFields until setID or readGuts supplies one.
			return (m_id == - 1);
		}
		
		
		/// Return a string representation of this object.
		/// 
		/// @return a string representation of this object.
		/// 
		/// @precondition None
		/// 
		/// @postcondition Returns a non-null value
		public override string ToString()
		{
			return m_name;
		}
		
		
		/// Return a detailed description of the current state of this object
		/// for debugging purposes.
		/// 
		/// @return a debug-oriented description of this object.
		/// 
		/// @precondition None
		/// 
		/// @postcondition Returns a non-null value
		public virtual string toDebugString()
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			string lineSep = java.lang.System.getProperty("line.separator");
			buffer.append("FilterName   : " + m_name + lineSep);
			buffer.append("ID     : " + m_id + lineSep);
			buffer.append("UserID : " + m_userID + lineSep);
			buffer.append("Context: ");
			// A context outside 1 to 3 is printed with its value rather than rejected.
			switch (m_context)
			{
				case 1: 				{
 					buffer.append("server items only" + lineSep);
 					break;
 				}

				case 2: 				{
 					buffer.append("local items only" + lineSep);
 					break;
 				}

				case 3: 				{
					buffer.append("server and local items" + lineSep);
 					break;
 				}

				default: 
				{
					buffer.append("<invalid context: " + m_context + ">" + lineSep);
					break;
				}

			}
			buffer.append("QueryID: " + m_queryID + lineSep);
			buffer.append("Visible Columns:" + lineSep);
			for (int i = 0; i < m_columnInfo.Length; i++)
			{
				buffer.append("    " + m_columnInfo[i].toDebugString() + lineSep);
			}
			buffer.append("GroupSortInfo:" + lineSep);
			for (int i = 0; i < m_groupSortInfo.Length; i++)
			{
				buffer.append("    " + m_groupSortInfo[i].toDebugString() + lineSep);
			}
			return buffer.ToString();
		}
		
		/// <summary>
		/// Used by readFilter, which fills every field at once.
		/// </summary>
		private Filter_Data()
		{
			initFields();
		}
		
		[JavaFlags(8)][JavaThrownExceptions("1;java/io/IOException;")]
		internal static com.quavavio.starteam.Filter_Data readFilter(com.quavavio.starteam.vts.comm.Command cmd)
		{
			com.quavavio.starteam.Filter_Data filter = new com.quavavio.starteam.Filter_Data();
			filter.readGuts(cmd);
			return filter;
		}
		
		[JavaFlags(0)]
		internal virtual void  setID(int id)
		{
			m_id = id;
		}
		
		public virtual void  makePublic()
		{
			m_userID = - 1;
		}

		[JavaFlags(0)][JavaThrownExceptions("1;java/io/IOException;")]
		internal virtual void readGuts(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// Reads in the order writeGuts writes: name, user ID, ID, widths, property IDs,
			// group/sort entries, query ID and context.
			m_name = cmd.readString();
			m_userID = cmd.readInt();
			m_id = cmd.readInt();
			int[] widths = cmd.readIntArray();
			int[] propertyIDs = cmd.readIntArray();
			// The property IDs set the column count, and a column without a width gets 80. Widths
			// [120] with IDs [5, 7] give columns (5, 120) and (7, 80); extra widths are ignored.
			m_columnInfo = new com.quavavio.starteam.ColumnInfo[propertyIDs.Length];
			for (int i = 0; i < propertyIDs.Length; i++)
			{
				int width = 80;
				if (i < widths.Length)
				{
					width = widths[i];
				}
				m_columnInfo[i] = new com.quavavio.starteam.ColumnInfo(propertyIDs[i], width);
			}
			int count = cmd.readInt();
			m_groupSortInfo = new com.quavavio.starteam.GroupSortInfo[count];
			for (int i = 0; i < count; i++)
			{
				// Each group/sort entry is three ints: type mask, compare mask, property ID. The
				// constructor takes the property ID before the compare mask.
				int typeMask = cmd.readInt();
				int compareMask = cmd.readInt();
				int propertyID = cmd.readInt();
				m_groupSortInfo[i] = new com.quavavio.starteam.GroupSortInfo(typeMask, propertyID, compareMask);
			}
			m_queryID = cmd.readInt();
			m_context = cmd.readInt();
		}

		[JavaFlags(0)][JavaThrownExceptions("1;java/io/IOException;")]
		internal virtual void writeGuts(com.quavavio.starteam.vts.comm.Command cmd)
		{
			cmd.writeString(m_name);
			cmd.writeInt(m_userID);
			cmd.writeInt(m_id);
			// Widths and then property IDs are each written as the column count followed by the
			// values, so both counts are equal.
			int count = m_columnInfo.Length;
			cmd.writeInt(count);
			for (int i = 0; i < count; i++)
			{
				cmd.writeInt(m_columnInfo[i].getPixelWidth());
			}
			cmd.writeInt(count);
			for (int i = 0; i < count; i++)
			{
				cmd.writeInt(m_columnInfo[i].getPropertyID());
			}
			// Each group/sort entry is written as the same three ints, in the same order readGuts
			// reads them.
			count = m_groupSortInfo.Length;
			cmd.writeInt(count);
			for (int i = 0; i < count; i++)
			{
				com.quavavio.starteam.GroupSortInfo info = m_groupSortInfo[i];
				cmd.writeInt(info.getTypeMask());
				cmd.writeInt(info.getCompareMask());
				cmd.writeInt(info.getPropertyID());
			}
			cmd.writeInt(m_queryID);
			cmd.writeInt(m_context);
		}

		public override bool isEqualTo(com.quavavio.starteam.Cacheable @object)
		{
			// Anything that is not a Filter_Data, null included, is unequal.
			if (@object != null && @object is com.quavavio.starteam.Filter_Data)
			{
				com.quavavio.starteam.Filter_Data other = (com.quavavio.starteam.Filter_Data)@object;
				if (getID() == other.getID() && StringImpl.equals(getName(), other.getName()) && getUserID() == other.getUserID() && getQueryID() == other.getQueryID() && getContext() == other.getContext() && isPublic() == other.isPublic())
				{
					com.quavavio.starteam.GroupSortInfo[] groupSort = getGroupSortInfo();
					com.quavavio.starteam.GroupSortInfo[] otherGroupSort = other.getGroupSortInfo();
					// Array lengths are checked before the elements. Entries are compared pairwise
					// by position, so the same columns in a different order are unequal.
					if (groupSort.Length != otherGroupSort.Length)
					{
						return false;
					}
					com.quavavio.starteam.ColumnInfo[] columns = getColumnInfo();
					com.quavavio.starteam.ColumnInfo[] otherColumns = other.getColumnInfo();
					if (columns.Length != otherColumns.Length)
					{
						return false;
					}
					for (int i = 0; i < groupSort.Length; i++)
					{
						if (!groupSort[i].isEqualTo(otherGroupSort[i]))
						{
							return false;
						}
					}
					for (int i = 0; i < columns.Length; i++)
					{
						if (!columns[i].isEqualTo(otherColumns[i]))
						{
							return false;
						}
					}
					return true;
				}
			}
			return false;
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32768+2)]
		private void initFields()
		{
			// Defaults are an empty name, ID -1 (new), user ID -1 (public), query ID -1 and
			// context 0, which is outside the range Filter's verifyContext accepts. Both arrays
			// start empty, never null.
			this.m_name = "";
			this.m_id = - 1;
			this.m_userID = - 1;
			this.m_queryID = - 1;
			this.m_context = 0;
			{
                this.m_groupSortInfo = new com.quavavio.starteam.GroupSortInfo[0];
            }
			{
                this.m_columnInfo = new com.quavavio.starteam.ColumnInfo[0];
            }
		}
}
}
