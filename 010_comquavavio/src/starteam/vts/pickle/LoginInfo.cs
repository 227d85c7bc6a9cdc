/*
 * Decodes login status from a raw byte block that the Command supplies. Byte 0 holds flags, byte 1
 * the password validity in days, and byte 2 the minimum password length. read overwrites only the
 * fields whose bytes are present, so a short or null block leaves the remaining defaults in place.
 */
using System;
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam.vts.pickle
{
	class LoginInfo
	{
		public LoginInfo()
		{
			initDefaults();
		}//LoginInfo()
		
		#region public
		public virtual bool getNeedsPasswordChange()
		{
			// Tests bit 0 of the flags: flags 3 gives true, flags 2 gives false.
			return (m_flags & NEEDS_PASSWORD_CHANGE) == NEEDS_PASSWORD_CHANGE;
		}//getNeedsPasswordChange()

		public virtual int getPasswordValidDays()
		{
			return m_nPasswordValidDays;
		}//getPasswordValidDays()

		public virtual int getMinPasswordLength()
		{
			return m_nMinPasswordLength;
		}//getMinPasswordLength()

		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  read(Command store)
		{
			sbyte[] loginData = store.readRawLoginInfo();
			if (loginData != null)
			{
				if (loginData.Length > 0)
					m_flags = loginData[0];
				if (loginData.Length > 1)
					m_nPasswordValidDays = loginData[1];
				if (loginData.Length > 2)
					m_nMinPasswordLength = loginData[2];
			}
		}//read()
		#endregion public

		#region java.lang.Object methods
		public override System.String ToString()
		{
			System.String lineSeparator = java.lang.System.getProperty("line.separator");
			java.lang.StringBuffer s = new java.lang.StringBuffer(100);
			s.append(ObjectImpl.jloToString(this) + lineSeparator);
			s.append("NeedsPasswordChange: ").append(getNeedsPasswordChange()).append(lineSeparator);
			s.append("PasswordValidDays: " + getPasswordValidDays() + lineSeparator);
			s.append("MinPasswordLength: " + getMinPasswordLength() + lineSeparator);
			return s.ToString();
		}//toString()
		#endregion java.lang.Object methods

		#region java.lang.Object related
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void  initDefaults()
		{
			m_flags = 0;
			// -1 means the validity in days was not supplied, and flags 0 means no password change
			// is needed.
			m_nPasswordValidDays = - 1;
			m_nMinPasswordLength = 0;
		}//initDefaults()
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}//clone()
		#endregion java.lang.Object related

		#region private
		private int m_flags;
		private const int NEEDS_PASSWORD_CHANGE = 1;

		// one byte quantities
		private int m_nPasswordValidDays;
		private int m_nMinPasswordLength;
		#endregion private
	}//LoginInfo
}//namespace
