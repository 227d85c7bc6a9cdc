/*
 * Holds nine integer settings decoded from a Command stream. read creates a new instance, fills
 * eight integers in a fixed order and reads a ninth only when the stream's revision level is 60 or
 * higher. ToString lists every field, one per line, for display.
 */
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
		class SystemPolicy {
			public int m_protectFlags;
			public int m_minPasswordLength;
			public int m_passwordValidityLength;
			public int m_failedLoginLimit;
			public int m_failedLoginLockout;
			public int m_alertFlags;
			public int m_auditSuccess;
			public int m_auditFailure;
			/// <summary>
			/// Stays -1 when read meets a revision level below 60, because that field is then not
			/// on the stream.
			/// </summary>
			public int m_securityLogAutoPurgeDays = -1;

			/// <summary> The default constructor.
			///
			/// </summary>
			public SystemPolicy()
			{
			}

			[JavaThrownExceptions("1;java/io/IOException;")]
			internal static SystemPolicy read(Command @in)
			{
				SystemPolicy ret = new SystemPolicy();
				// Values must be read in exactly the order the sender wrote them; moving one line
				// would shift every later field onto the wrong integer.
				ret.m_protectFlags = @in.readInt();
				ret.m_minPasswordLength = @in.readInt();
				ret.m_passwordValidityLength = @in.readInt();
				ret.m_failedLoginLimit = @in.readInt();
				ret.m_failedLoginLockout = @in.readInt();
				ret.m_alertFlags = @in.readInt();
				ret.m_auditSuccess = @in.readInt();
				ret.m_auditFailure = @in.readInt();
				// Example: at revision level 59 only eight integers are consumed and the purge
				// days stay -1, while at 60 a ninth integer is read into it.
				if (@in.getRevisionLevel() >= 60)
					ret.m_securityLogAutoPurgeDays = @in.readInt();
				return ret;
			}

			public override string ToString()
			{
				string sNewline = java.lang.System.getProperty("line.separator");
				StringBuffer buf = new StringBuffer();
				buf.append(ObjectImpl.jloToString(this) + sNewline);
				buf.append(" ProtectFlags: " + m_protectFlags + sNewline);
				buf.append(" MinPasswordLength: " + m_minPasswordLength + sNewline);
				buf.append(" PasswordValidityLength: " + m_passwordValidityLength + sNewline);
				buf.append(" FailedLoginLimit: " + m_failedLoginLimit + sNewline);
				buf.append(" FailedLoginLockout: " + m_failedLoginLockout + sNewline);
				buf.append(" AlertFlags: " + m_alertFlags + sNewline);
				buf.append(" AuditSuccess: " + m_auditSuccess + sNewline);
				buf.append(" AuditFailure: " + m_auditFailure + sNewline);
				buf.append(" SecurityLogAutoPurgeDays: " + m_securityLogAutoPurgeDays + sNewline);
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
				// Every field is an int, so the memberwise copy shares no state with the original.
				return base.MemberwiseClone();
			}
		}
}
