using System;
using System.Text;

using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Holds the signed-in user's own settings as read from the server; changes stay local until
	/// update() is called.
	/// </summary>
	public class MyUserAccount
	{
		/// <summary> The server to which this account belongs</summary>
		private Server m_server;
		
		/// <summary> The unique ID of this account</summary>
		private int m_id;
		
		/// <summary> The user's full name</summary>
		private String m_fullName;
		
		/// <summary> The user's email address</summary>
		private String m_email;
		
		/// <summary> The user's postal (mail) address</summary>
		private String m_address;
		
		/// <summary> The user's fax number</summary>
		private String m_fax;
		
		/// <summary> The user's pager number</summary>
		private String m_pager;
		
		/// <summary> The user's telephone number</summary>
		private String m_phone;
		
		/// <summary> The user's voice mail number</summary>
		private String m_voiceMail;
		
		/// <summary> The user's logon name</summary>
		private String m_logonName;
		
		/// <summary> The user's password</summary>
		private sbyte[] m_password;
		
		/// <summary> The user's minimum length for password</summary>
		private int m_minPasswordLength;

        [com.ms.vjsharp.cor.JavaFlags(0)]
		internal MyUserAccount(Server s)
		{
            MyUserAccount self = this;
            self.initFields();

			m_server = s;
		}
		
		/// <summary> Returns the server-assigned ID of this account</summary>
		public virtual int getID()
		{
			return m_id;
		}
		
		/// <summary> Returns the name of the account's user</summary>
		public virtual String getName()
		{
			return m_fullName;
		}
		
		/// <summary> Sets the name of the account's user</summary>
		/// <param name="name">The name of the account's user
		/// </param>
		public virtual void  setName(String name)
		{
			m_fullName = name;
		}
		
		/// <summary> Returns the account user's e-mail address</summary>
		public virtual String getEmailAddress()
		{
			return m_email;
		}
		
		/// <summary> Sets the account user's e-mail address</summary>
		/// <param name="emailAddress">The account user's e-mail address
		/// </param>
		public virtual void  setEmailAddress(String emailAddress)
		{
			m_email = emailAddress;
		}
		
		/// <summary> Returns the account user's postal address</summary>
		public virtual String getPostalAddress()
		{
			return m_address;
		}
		
		/// <summary> Sets the account user's postal address</summary>
		/// <param name="postalAddress">The account user's postal address
		/// </param>
		public virtual void  setPostalAddress(String postalAddress)
		{
			m_address = postalAddress;
		}
		
		/// <summary> Returns the account user's fax number</summary>
		public virtual String getFaxNumber()
		{
			return m_fax;
		}
		
		/// <summary> Sets the account user's fax number</summary>
		/// <param name="faxNumber">The account user's fax number
		/// </param>
		public virtual void  setFaxNumber(String faxNumber)
		{
			m_fax = faxNumber;
		}
		
		/// <summary> Returns the account user's pager number</summary>
		public virtual String getPagerNumber()
		{
			return m_pager;
		}
		
		/// <summary> Sets the account user's pager number</summary>
		/// <param name="pagerNumber">The account user's pager number
		/// </param>
		public virtual void  setPagerNumber(String pagerNumber)
		{
			m_pager = pagerNumber;
		}
		
		/// <summary> Returns the account user's telephone number</summary>
		public virtual String getPhoneNumber()
		{
			return m_phone;
		}
		
		/// <summary> Sets the account user's telephone number</summary>
		/// <param name="phoneNumber">The account user's telephone number
		/// </param>
		public virtual void  setPhoneNumber(String phoneNumber)
		{
			m_phone = phoneNumber;
		}
		
		/// <summary> Returns the account user's voice mail number</summary>
		public virtual String getVoiceMailNumber()
		{
			return m_voiceMail;
		}
		
		/// <summary> Sets the account user's voice mail number</summary>
		/// <param name="voiceMailNumber">The account user's voice mail number
		/// </param>
		public virtual void  setVoiceMailNumber(String voiceMailNumber)
		{
			m_voiceMail = voiceMailNumber;
		}
		
		/// <summary> Returns the account user's logon name</summary>
		public virtual String getLogOnName()
		{
			return m_logonName;
		}
		
		/// <summary> Sets the modifiable password for the user represented by this account.
		/// </summary>
		/// <param name="password">the user's password.
		/// </param>
		public virtual void setPassword(String password)
		{
            // The password is kept only in mangled form, never as the plain string passed in.
            m_password = UserAccount_Data.manglePassword(password);
		}

		
		/// <summary> Gets the minimum acceptable length of the user's password</summary>
		public virtual int getMinimumPasswordLength()
		{
			return m_minPasswordLength;
		}
		
		/// <summary> If the self user's password has expired and it requires to be change by the user,<code>true</code>
		/// is returned, otherwise it returns <code>false</code>.
		/// </summary>
		public virtual bool getPasswordChangeRequired()
		{
			// Password expiry comes from the server's login info, not from this account's fields,
			// so copies share it.
			return m_server.getLoginInfo().getNeedsPasswordChange();
		}
		
		/// <summary> Returns the number of days for which the self user's password remains valid.
		/// </summary>
		/// <returns>The number of valid days left for user<code>password</code>
		/// </returns>
		public virtual int getPasswordDaysRemaining()
		{
			return m_server.getLoginInfo().getPasswordValidDays();
		}
		
		/// <summary> Adopt the settings of this account onto the server</summary>
		public virtual void  update()
		{
			// Sends every field, including the stored mangled password, in one modify command.
			CmdModifyUser cmd = new CmdModifyUser(new UserAccountMarshaller(m_server), this);
			cmd.execute(m_server.useConnection(), m_server.getSession().getID(), 0, 0);
		}
		
		/// <summary> Initializes this user's settings from a message received from the server</summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]

		internal virtual void readSelfUserInfo(Command store)
		{
			// Fields must be read in exactly this order, matching writeSelfUserInfo and the
			// server's message layout.
			m_id = store.readInt();
			m_fullName = store.readString();
			m_email = store.readString();
			m_address = store.readString();
			m_fax = store.readString();
			m_pager = store.readString();
			m_phone = store.readString();
			m_voiceMail = store.readString();
			m_logonName = store.readString();

			// Servers at revision level 67 or higher send the password as variant bytes; older
			// ones send a string that is converted to the same byte form.
			if (m_server.getRevisionLevel() >= 67)
			{
				m_password = store.readVariantBytes();
			}
			else
			{
				String password = store.readString();
				
                m_password = UserAccount_Data.mangledPasswordAsBytes(password);
			}
			// The minimum password length is read but never written back, since writeSelfUserInfo
			// stops after the password.
			m_minPasswordLength = store.readInt();
		}
		
		/// <summary> Sends all of the user's settings to the server</summary>
		/// <exception cref="java.io.IOException">
		/// Command could not be written to the server
		/// </exception>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]

		internal virtual void writeSelfUserInfo(Command store)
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
			
			// Must use the same revision test as readSelfUserInfo so the password travels in the
			// form the server expects.
			if (m_server.getRevisionLevel() >= 67)
			{
				store.writeVariantBytes(m_password);
			}
			else
			{
                store.writeString(UserAccount_Data.mangledPasswordAsString(m_password));
			}
		}
		
		/// <summary> Returns a copy of this account. Used internally</summary>
		public virtual MyUserAccount copy()
		{
			MyUserAccount result = new MyUserAccount(m_server);
			result.m_id = m_id;
			result.m_fullName = m_fullName;
			result.m_email = m_email;
			result.m_address = m_address;
			result.m_fax = m_fax;
			result.m_pager = m_pager;
			result.m_phone = m_phone;
			result.m_voiceMail = m_voiceMail;
			result.m_logonName = m_logonName;
			// The password array is shared, not cloned; both accounts refer to the same bytes.
			result.m_password = m_password;
			result.m_minPasswordLength = m_minPasswordLength;
			
			return result;
		}
		
		/// <summary> Returns true if the account is equal to this account.  Used internally</summary>
		public virtual bool isEqualTo(MyUserAccount account)
		{
			if (account == null)
			{
				return false;
			}
			
			// String fields are compared with Equals on the other account's value, so a null field
			// on the passed account throws instead of comparing.
			if ((account.m_id != m_id) || 
				!account.m_fullName.Equals(m_fullName) ||
				!account.m_email.Equals(m_email) ||
				!account.m_address.Equals(m_address) ||
				!account.m_fax.Equals(m_fax) || 
				!account.m_pager.Equals(m_pager) || 
				!account.m_phone.Equals(m_phone) ||
				!account.m_voiceMail.Equals(m_voiceMail) ||
				!account.m_logonName.Equals(m_logonName) || 
				(account.m_minPasswordLength != m_minPasswordLength))
			{
				return false;
			}
			
			// Accounts differ when exactly one of them has a password.
			if (((account.m_password != null)?0:1) != ((m_password != null)?0:1))
			{
				return false;
			}
			
			// Passwords are compared byte by byte, since array equality would only compare
			// references.
			if (m_password != null)
			{
				if (account.m_password.Length != m_password.Length)
				{
					return false;
				}
				for (int i = 0; i < m_password.Length; ++i)
				{
					if (account.m_password[i] != m_password[i])
					{
						return false;
					}
				}
			}

			return true;
		}
		
        public override String ToString()
        {
            String sep = System.Environment.NewLine;
            StringBuilder bld = new StringBuilder();

            // The password is deliberately left out of the text; the ID prints in hex, e.g. 255
            // gives "ID: 0xff".
            bld.Append("ID: 0x"+m_id.ToString("x")+sep);
            bld.Append("LogonName: " + m_logonName + sep);
            bld.Append("FullName: " + m_fullName + sep);
            bld.Append("e-mail: " + m_email + sep);
            bld.Append("Address: " + m_address + sep);
            bld.Append("Fax: " + m_fax + sep);
            bld.Append("Pager: " + m_pager + sep);
            bld.Append("Phone: " + m_phone + sep);
            bld.Append("VoiceMail: " + m_voiceMail + sep);
            bld.Append("MinPasswordLen: " + m_minPasswordLength + sep);

            return bld.ToString();
        }
		
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  initFields()
		{
			m_minPasswordLength = 0;
		}
	}
}
