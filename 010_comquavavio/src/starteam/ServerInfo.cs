namespace com.quavavio.starteam
{
	using System.Security.Cryptography;
	using java.io;
	using com.ms.win32;
	using EncryptionAlgorithm = com.quavavio.starteam.vts.comm.EncryptionAlgorithm;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
    using System.ComponentModel;

	/// <summary>
	/// This class is only used in
	/// <see cref="com.quavavio.starteam.ServerList">com.quavavio.starteam.ServerList</see>
	/// content and should not
	/// be used directly.
	/// </summary>
	/// <remarks>
	/// <ul>
	/// <li>You should not access this class directly. Instead use
	/// <see cref="com.quavavio.starteam.Server.setConnectionParameters">Server.setConnectionParameters</see>
	/// to modify it.</li>
	/// <li>Remember to save your changes in the server list by calling
	/// <see cref="com.quavavio.starteam.Server.save">Server.save</see>
	/// .</li>
	/// </ul>
	/// </remarks>
	public partial class ServerInfo
	{
		internal int m_connectionType;
		internal string m_host;
		internal string m_endpoint;
		internal string m_description;
		internal bool m_compression;
		internal EncryptionAlgorithm m_encryption;
		private string m_MPXProfileName;

		//
		// SERVER LIST
		//
		internal string m_userName;
		internal bool m_savePassword;
		internal bool m_autoLogin;
		internal sbyte[] m_password;
		private ServerList m_owner;

		/// <summary>
		/// Only read() uses this, and readGuts then fills every stored field.
		/// </summary>
		private ServerInfo()
		{
			this.initFields();
			m_owner = null;
		}
		/// <summary>
		/// Constructs a new ServerInfo object.
		/// </summary>
		/// <remarks>
		/// <ul>
		/// <li>This constructor is called by the Server class and should not
		/// be called directly.</li>
		/// </ul>
		/// </remarks>
		/// <param name="description">the description</param>
		/// <param name="connectionType">the connection type.</param>
		/// <param name="host">the host</param>
		/// <param name="endpoint">the endpoint</param>
		/// <param name="compression">if <tt>true</tt>, communications with
		///     this host will be compressed.</param>
		/// <param name="encryption">the type of
		/// <see cref="com.quavavio.starteam.vts.comm.EncryptionAlgorithm">encryption</see>
		/// to use.</param>
		public ServerInfo(string description, int connectionType, string host, string endpoint, bool compression, EncryptionAlgorithm encryption)
		{
			this.initFields();
			m_connectionType = connectionType;
			m_host = host;
			m_endpoint = endpoint;
			m_description = description;
			m_compression = compression;
			m_encryption = encryption;
		}

		/// <summary>
		/// Returns the description.
		/// </summary>
		/// <returns>the description of this server.</returns>
		public virtual string getDescription()
		{
			return m_description;
		}

		/// <summary>
		/// Sets the description.
		/// </summary>
		/// <remarks>
		/// <ul>
		/// <li>
		/// You must call
		/// <see cref="com.quavavio.starteam.Server.save">Server.save</see>
		/// to commit this change permanently.
		/// </li>
		/// </ul>
		/// </remarks>
		/// <param name="description">
		/// The desired new description. This must be unique.
		/// </param>
		/// <exception cref="com.quavavio.starteam.DuplicateServerListEntryException">
		/// thrown if the new description is not unique.
		/// </exception>
		[JavaThrownExceptions("1;com/quavavio/starteam/DuplicateServerListEntryException;")]
		public virtual void setDescription(string description)
		{
			// Uniqueness is checked only once the entry belongs to a list; a detached entry
			// accepts any description.
			if (m_owner != null && m_owner.descriptionExists(description))
			{
				string key = ResIDs.DUPLICATE_SERVER_INFO_FMT;
				string[] parms = new string[] { description };
				throw new DuplicateServerListEntryException(Res.formatKey(key, parms));
			}

			m_description = description;
		}

		[JavaFlags(0)]
		internal virtual void setOwner(ServerList owner)
		{
			m_owner = owner;
		}



		public virtual ServerList getOwner()
		{
			return m_owner;
		}


		/// <summary>
		/// Gets the direct connection host.
		/// </summary>
		/// <remarks>
		/// <ul>
		/// <li>This is only used for direct connections.</li>
		/// <li>This is only meant to be used by the StarTeam GUI.</li>
		/// <li>You generally want <see cref="com.quavavio.starteam.Server.getAddress">Server.getAddress</see> to
		///     determine what host you really want to attempt to connect to.</li>
		/// </ul>
		/// </remarks>
		public virtual string getHost()
		{
			return m_host;
		}

		/// <summary>
		/// Sets the direct connection host.
		/// </summary>
		/// <remarks>
		/// <ul>
		/// <li>
		/// You must call <see cref="com.quavavio.starteam.Server.save">Server.save</see>
		/// to commit this change permanently.
		/// </li>
		/// </ul>
		/// </remarks>
		/// <param name="host">The desired host (machine name or IP).</param>
		public virtual void setHost(string host)
		{
			m_host = host;
		}

		/// <summary>
		/// Gets the connection endpoint.
		/// </summary>
		/// <remarks>
		/// <ul>
		/// <li>This is only meant to be used by the StarTeam GUI.</li>
		/// <li>You generally want <see cref="com.quavavio.starteam.Server.getAddress">Server.getAddress</see> to
		///     determine the address you really want to connect to.</li>
		/// </ul>
		/// </remarks>
		public virtual string getEndpoint()
		{
			return m_endpoint;
		}

		/// <summary>
		/// Sets the endpoint.
		/// </summary>
		/// <remarks>
		/// <ul>
		/// <li>
		/// You must call
		/// <see cref="com.quavavio.starteam.Server.save">Server.save</see> to commit this change permanently.</li>
		/// </ul>
		/// </remarks>
		/// <param name="endpoint">the new endpoint.</param>
		public virtual void setEndpoint(string endpoint)
		{
			m_endpoint = endpoint;
		}

		/// <summary>
		/// Gets the encryption
		/// </summary>
		public virtual EncryptionAlgorithm getEncryption()
		{
			return m_encryption;
		}

		/// <summary>
		/// Sets the
		/// <see cref="com.quavavio.starteam.vts.comm.EncryptionAlgorithm">encryption algorithm</see>
		/// .
		/// </summary>
		/// <remarks>
		/// <ul>
		/// <li>
		/// You must call
		/// <see cref="com.quavavio.starteam.Server.save">Server.save</see>
		/// to commit this change permanently.</li>
		/// </ul>
		/// </remarks>
		/// <param name="encryption">the desired encryption
		/// method.
		/// </param>
		public virtual void setEncryption(EncryptionAlgorithm encryption)
		{
			m_encryption = encryption;
		}


		/// <summary>
		/// Tests if communication should be compressed.
		/// </summary>
		public virtual bool isCompression()
		{
			return m_compression;
		}

		/// <summary>
		/// Determines if communication with this host should be compressed.
		/// </summary>
		/// <remarks>
		/// <ul>
		/// <li>
		/// You must call
		/// <see cref="com.quavavio.starteam.Server.save">Server.save</see>
		/// to commit this change permanently.
		/// </li>
		/// </ul>
		/// </remarks>
		public virtual void setCompression(bool compress)
		{
			m_compression = compress;
		}

		/// <summary>
		/// Gets the connection type.
		/// </summary>
		/// <returns>one of
		/// <see cref="com.quavavio.starteam.ServerConfiguration.CONNECTION_TYPE_DIRECTTCP">ServerConfiguration.CONNECTION_TYPE_DIRECTTCP</see>
		/// <see cref="com.quavavio.starteam.ServerConfiguration.CONNECTION_TYPE_MPXDCOM">ServerConfiguration.CONNECTION_TYPE_MPXDCOM</see>
		/// <see cref="com.quavavio.starteam.ServerConfiguration.CONNECTION_TYPE_MPXTCP">ServerConfiguration.CONNECTION_TYPE_MPXTCP</see>
		/// </returns>
		public virtual int getConnectionType()
		{
			return m_connectionType;
		}

		/// <summary>
		/// Sets the connection type.
		/// </summary>
		/// <remarks>
		/// <ul>
		/// <li>
		/// You must call
		/// <see cref="com.quavavio.starteam.Server.save">Server.save</see>
		/// to commit this change permanently.
		/// </li>
		/// </ul>
		/// </remarks>
		/// <seealso cref="com.quavavio.starteam.ServerConfiguration.CONNECTION_TYPE_DIRECTTCP">ServerConfiguration.CONNECTION_TYPE_DIRECTTCP</seealso>
		/// <seealso cref="com.quavavio.starteam.ServerConfiguration.CONNECTION_TYPE_MPXDCOM">ServerConfiguration.CONNECTION_TYPE_MPXDCOM</seealso>
		/// <seealso cref="com.quavavio.starteam.ServerConfiguration.CONNECTION_TYPE_MPXTCP">ServerConfiguration.CONNECTION_TYPE_MPXTCP</seealso>
		/// <param name="type">the desired connection type.</param>
		public virtual void setConnectionType(int type)
		{
			m_connectionType = type;
		}

		/// <summary>
		///  Returns the name of this MPX server.
		/// </summary>
		public virtual string getMPXProfileName()
		{
			return m_MPXProfileName;
		}

		/// <summary>
		///  Sets the name of this MPX server
		///  <p>
		///  This string can be null.
		///  </summary>
		public virtual void setMPXProfileName(string strName)
		{
			// A null name would break text storage, so it is stored as an empty string.
			if (strName == null)
			{
				// Because we can store the name as text, we need to set it
				// to a blank string if we got handed null.
				strName = "";
			}

			m_MPXProfileName = strName;
		}

		public override string ToString()
		{
			return getDescription();
		}

		public virtual string toDebugString()
		{
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			string eol = java.lang.System.getProperty("line.separator");
			buf.append(ObjectImpl.jloToString(this) + eol);
			buf.append(" Description: " + getDescription() + eol);
			buf.append(" Host: " + getHost() + eol);
			buf.append(" MPXProfileName: " + getMPXProfileName() + eol);
			buf.append(" Endpoint: " + getEndpoint() + eol);
			buf.append(" ConnectionType: " + getConnectionType() + eol);
			buf.append(" UserName: " + m_userName + eol);
			buf.append(" Compression: " + (isCompression() ? "true" : "false") + eol);
			buf.append(" Encryption: " + getEncryption() + eol);
			buf.append(" SavePassword: " + (m_savePassword ? "true" : "false") + eol);
			buf.append(" AutoLogin: " + (m_autoLogin ? "true" : "false") + eol);
			buf.append(" Password.length=" + m_password.Length + eol);
			return buf.ToString();
		}

		/// <summary>
		/// The stream must be positioned at an entry written by writeGuts; a short stream raises
		/// EOFException.
		/// </summary>
		[JavaFlags(8), JavaThrownExceptions("1;java/io/IOException;")]
		internal static ServerInfo read(InputStream input)
		{
			ServerInfo result = new ServerInfo();
			result.readGuts(input);
			return result;
		}

		/// <summary>
		/// Field order here is the file format and must match readGuts exactly. Each int takes four
		/// bytes and each string takes a one-byte length followed by its bytes.
		/// </summary>
		[JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
		internal virtual void writeGuts(OutputStream @out)
		{
			writeInt(m_connectionType, @out);
			writeString(m_host, @out);
			writeString(m_endpoint, @out);
			writeString(m_description, @out);
			writeString(m_userName, @out);
			writeInt(m_compression == true ? 1 : 0, @out);
			writeInt(codeForAlgorithm(m_encryption), @out);
			
			writeInt(m_savePassword == true ? 1 : 0, @out);

			writeInt(m_autoLogin == true ? 1 : 0, @out);

			// The password length and bytes are written only when the save flag is set, and
			// readGuts reads them only under the same flag.
			if (m_savePassword)
			{
				// OutputStream.write(int) keeps only the low byte, so a password over 255 bytes
				// writes a length that disagrees with the bytes that follow.
				@out.write(m_password.Length);
				@out.write(m_password);
			}
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private void readGuts(InputStream input)
		{
			m_connectionType = readInt(input);
			m_host = readString(input);
			m_endpoint = readString(input);
			m_description = readString(input);
			m_userName = readString(input);
			m_compression = readInt(input) != 0;
			m_encryption = algorithmForCode(readInt(input));
			m_savePassword = readInt(input) != 0;
			m_autoLogin = readInt(input) != 0;
			// An unsaved password becomes an empty array rather than null, so toDebugString can
			// read its length.
			m_password = new sbyte[0];
			if (m_savePassword)
			{
				// The length is one unsigned byte, from 0 to 255.
				int len = readOrDie(input) & 0xFF;
				m_password = new sbyte[len];
				readBytes(input, m_password);
			}
		}

		/// <summary>
		/// These codes are stored on disk and must stay the exact inverse of codeForAlgorithm; an
		/// unknown code makes the read fail.
		/// </summary>
		[JavaFlags(8)]
		internal static EncryptionAlgorithm algorithmForCode(int code)
		{
			EncryptionAlgorithm encryption;
			if (code == 0x00)
			{
				encryption = EncryptionAlgorithm.NULL;
			}
			else if (code == 0x01)
			{
				encryption = EncryptionAlgorithm.RC4;
			}
			else if (code == 0x02)
			{
				encryption = EncryptionAlgorithm.RC2_ECB;
			}
			else if (code == 0x03)
			{
				encryption = EncryptionAlgorithm.RC2_CBC;
			}
			else if (code == 0x04)
			{
				encryption = EncryptionAlgorithm.RC2_CFB;
			}
			else
			{
				throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_ENCRYPTION_FMT, new string[] {"code=" + code}));
			}
			return encryption;
		}

		/// <summary>
		/// A null algorithm fails on alg.ToString() before the argument exception can be built.
		/// </summary>
		[JavaFlags(8)]
		internal static int codeForAlgorithm(EncryptionAlgorithm alg)
		{
			int result;
			if (alg == EncryptionAlgorithm.NULL)
			{
				result = 0x00;
			}
			else if (alg == EncryptionAlgorithm.RC4)
			{
				result = 0x01;
			}
			else if (alg == EncryptionAlgorithm.RC2_ECB)
			{
				result = 0x02;
			}
			else if (alg == EncryptionAlgorithm.RC2_CBC)
			{
				result = 0x03;
			}
			else if (alg == EncryptionAlgorithm.RC2_CFB)
			{
				result = 0x04;
			}
			else
			{
				string encName = alg.ToString();
				throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_ENCRYPTION_FMT, new string[] {encName}));
			}
			return result;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private static string readString(InputStream @in)
		{
			// The length is unsigned, so 0xC8 reads as 200 bytes rather than as a negative number.
			int len = readOrDie(@in) & 0xFF;
			sbyte[] buf = new sbyte[len];
			readBytes(@in, buf);
			return StringImpl.createString(buf);
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private static void writeString(string s, OutputStream @out)
		{
			// Uses the platform default charset; text saved under one charset can read back
			// differently under another.
			sbyte[] buf = StringImpl.getBytes(s);
			int len = buf.Length;
			// Only the low byte of the length is kept: a 300-byte string records 44 yet writes all
			// 300 bytes, which puts the stream out of step on the next read.
			@out.write(len & 0xFF);
			@out.write(buf);
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private static void readBytes(InputStream @in, sbyte[] @out)
		{
			for (int i = 0; i < @out.Length; i++)
			{
				@out[i] = (sbyte) (readOrDie(@in) & 0xFF);
			}
		}

		/// <summary>
		/// Turns the -1 end-of-stream result into an EOFException, so a truncated entry never reads
		/// as a 0xFF byte.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		private static int readOrDie(InputStream input)
		{
			int result = input.read();
			if (result == -1)
			{
				throw new EOFException();
			}
			return result;
		}


		/// <summary>
		///     This method is automatically called from the constructors. 
		/// </summary>
		/// <summary> Sets all non-inherited and non-static variables to their initial values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
		private void initFields()
		{
			m_MPXProfileName = "";
			m_userName = "";
			m_savePassword = false;
			m_autoLogin = false;
			m_password = new sbyte[0];
			m_owner = null;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
