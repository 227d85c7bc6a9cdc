/*
 * Carries a group's id, parent id, privilege bits, name and description as public fields, filled
 * in place by readGuts from a Command in that fixed order. ToString prints the three ints in hex.
 */
using System;
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam.vts.pickle
{
	internal class GroupInfo
	{
		public System.String m_name;
		public System.String m_description;
		public int m_id, m_parentID, m_privileges;
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void readGuts(Command store)
		{
			// The caller creates the instance and then calls readGuts. The three ints are read
			// before the two strings, and every field is overwritten.
			m_id = store.readInt();
			m_parentID = store.readInt();
			m_privileges = store.readInt();
			m_name = store.readString();
			m_description = store.readString();
		}//readGuts()
		
		public override System.String ToString()
		{
			System.String lineSeparator = java.lang.System.getProperty("line.separator");
			java.lang.StringBuffer s = new java.lang.StringBuffer(100);
			s.append(ObjectImpl.jloToString(this) + lineSeparator);
			// toHexString gives the unsigned form, so a negative id such as -1 prints as
			// 0xffffffff.
			s.append(" GroupID: 0x" + java.lang.Integer.toHexString(m_id) + lineSeparator);
			s.append(" ParentID: 0x" + java.lang.Integer.toHexString(m_parentID) + lineSeparator);
			s.append(" Privileges: 0x" + java.lang.Integer.toHexString(m_privileges) + lineSeparator);
			s.append(" Name: " + m_name + lineSeparator);
			s.append(" Description: " + m_description + lineSeparator);
			return s.ToString();
		}//toString()

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}//clone()
	}//GroupInfo
}//namespace
