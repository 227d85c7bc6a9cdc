using System;
using System.IO;
using java.io;
using java.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam.vts.pickle {
		/// <summary> SelfUserInfo is used to represent a the user performing the logon.
		/// The server returns the user information about the user performing the
		/// logon.
		/// </summary>
	    class SelfUserInfo {
			public int m_id;
			public string m_fullName;
			public string m_email;
			public string m_address;
			public string m_fax;
			public string m_pager;
			public string m_phone;
			public string m_voiceMail;
			public string m_logonName;
			public string m_password;

			/// <summary> The default constructor.
			///
			/// </summary>
			public SelfUserInfo()
			{
			}

			/// <summary> Method to read the self user information.
			///
			/// </summary>
			[JavaThrownExceptions("1;java/io/IOException;")]
			public virtual void readSelfUserInfo(Command store)
			{
				// The read order must mirror writeSelfUserInfo: the ID, then nine strings in this
				// exact sequence.
				m_id = store.readInt();
				m_fullName = store.readString();
				m_email = store.readString();
				m_address = store.readString();
				m_fax = store.readString();
				m_pager = store.readString();
				m_phone = store.readString();
				m_voiceMail = store.readString();
				m_logonName = store.readString();
				m_password = store.readString();
			}
		
			/// <summary> Method to write the self user information.
			///
			/// </summary>
			[JavaThrownExceptions("1;java/io/IOException;")]
			public virtual void writeSelfUserInfo(Command store)
			{
				store.writeInt(m_id);
				store.writeString(m_fullName);
				store.writeString(m_email);
				store.writeString(m_address);
				store.writeString(m_fax);
				store.writeString(m_pager);
				store.writeString(m_phone);
				store.writeString(m_voiceMail);
				store.writeString(m_logonName);
				store.writeString(m_password);
			}

			public override string ToString()
			{
				string sNewline = java.lang.System.getProperty("line.separator");
				StringBuffer buf = new StringBuffer();
				buf.append(ObjectImpl.jloToString(this) + sNewline);
				// The ID is printed in hex, for example 255 prints as "ID: 0xff". The password is
				// left out of the output on purpose.
				buf.append("ID: 0x" + java.lang.Integer.toHexString(m_id) + sNewline);
				buf.append("LogonName: " + m_logonName + sNewline);
				buf.append("FullName: " + m_fullName + sNewline);
				buf.append("Email: " + m_email + sNewline);
				buf.append("Address: " + m_address + sNewline);
				buf.append("Fax: " + m_fax + sNewline);
				buf.append("Pager: " + m_pager + sNewline);
				buf.append("Phone: " + m_phone + sNewline);
				buf.append("VoiceMail: " + m_voiceMail + sNewline);
				return buf.ToString();
			}

			/// <summary> The methods required for being clone-able.  Because Object.clone()
			/// is a protected member, our object must redefine this method
			/// and increase the visibility so that other objects can call
			/// the clone method on us.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
			protected internal new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
}
