/*
 * Holds a server-side security policy as plain integers that are read from and written to a
 * Command stream. Boolean settings live as bits in m_dwProtectFlags and m_dwAlertFlags: they are
 * set with |= and cleared with &= of the bit's complement. Lengths, limits and periods are stored
 * as given, with no range checks. read builds an instance and fills it through readGuts, and
 * writeGuts sends the same fields back in the same order, with the purge-days field present only
 * at revision 60 or later.
 */
namespace com.quavavio.starteam
{
	public class SystemPolicy
	{
		private const int PROTECT_LOG = 1;
		private const int PROTECT_CONFIGURATION = 2;
		private const int PROTECT_SECURITY = 4;
		private const int PROTECT_REMOTE_ADMIN = 8;
		private const int PROTECT_SKIP_OWNERSHIP_CHECK = 16;
		private const int PROTECT_SKIP_PRIVILEGES_CHECK = 32;
		private const int PROTECT_STRONG_PASSWORD_RULES = 256;
		private const int ALERT_BY_PAGER = 1;
		private const int ALERT_BY_EMAIL = 2;
		private const int ALERT_BY_VOICEMAIL = 4;
		private const int AUDIT_LOGIN_LOGOFF = 1;
		private const int AUDIT_SYS_POLICY_CHANGE = 2;
		private const int AUDIT_ACL_CHANGE = 4;
		private const int AUDIT_USER_GROUP_MGMT = 8;
		private const int AUDIT_OBJECT_ACCESS = 16;
		/// <summary>
		/// Revision of the Command this policy was read from; it gates
		/// isStrongPasswordRulesSupported, and writeGuts does not send it back.
		/// </summary>
		private int m_revisionLevel;
		/// <summary>
		/// Bit set for the protection options; the accessors below test bits 16, 32 and 256, using
		/// literal values equal to the private constants above.
		/// </summary>
		private int m_dwProtectFlags;
		private int m_nMinPasswordLength;
		private int m_nPasswordValidityLength;
		private int m_nFailedLoginLimit;
		private int m_nFailedLoginLockout;
		private int m_dwAlertFlags;
		private int m_dwAuditSuccess;
		private int m_dwAuditFailure;
		/// <summary>
		/// Carried on the wire only at revision 60 and above; otherwise it keeps the 0 set in
		/// initFields.
		/// </summary>
		private int m_nSecLogAutoPurgeDays;
		public const int ALLOW_BLANK_PASSWORDS = 0;
		/// <summary>
		/// These public sentinels are not interpreted here; the setters store whatever value the
		/// caller passes, sentinel or not.
		/// </summary>
		public const int PASSWORDS_NEVER_EXPIRE = 2147483647;
		public const int FAILED_LOGIN_NO_LIMIT = 2147483647;
		public const int LOCKOUT_FOREVER = 2147483647;
		public const int SECURITYLOG_AUTOPURGE_NEVER = 0;
		public const int SECURITYLOG_AUTOPURGE_DEFAULT = 180;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal SystemPolicy()
		{
			SystemPolicy systemPolicy = this;
			systemPolicy.initFields();
		}
		
		public virtual bool getSkipOwnershipCheck()
		{
			if ((this.m_dwProtectFlags & 16) == 0)
				return false;
			return true;
		}
		
		public virtual void setSkipOwnershipCheck(bool bSkip)
		{
			if (bSkip)
			{
				this.m_dwProtectFlags |= 16;
				return ;
			}
			// -17 is the complement of 16, so only that bit is cleared; for example, flags 48
			// (16|32) become 32.
			this.m_dwProtectFlags &= - 17;
		}
		
		public virtual bool getSkipGroupPrivilegesCheck()
		{
			if ((this.m_dwProtectFlags & 32) == 0)
				return false;
			return true;
		}
		
		public virtual void setSkipGroupPrivilegesCheck(bool bSkip)
		{
			if (bSkip)
			{
				this.m_dwProtectFlags |= 32;
				return ;
			}
			this.m_dwProtectFlags &= - 33;
		}
		
		public virtual bool isStrongPasswordRulesSupported()
		{
			// Strong password rules need a policy read at revision 83 or later; a policy built
			// only by the constructor has revision 0 and reports false.
			if (this.m_revisionLevel < 83)
				return false;
			return true;
		}
		
		public virtual bool getStrongPasswordRulesEnforced()
		{
			if ((this.m_dwProtectFlags & 256) == 0)
				return false;
			return true;
		}
		
		public virtual void setStrongPasswordRulesEnforced(bool bStrongPasswords)
		{
			if (bStrongPasswords)
			{
				this.m_dwProtectFlags |= 256;
				return ;
			}
			this.m_dwProtectFlags &= - 257;
		}
		
		public virtual int getMinimumPasswordLength()
		{
			return this.m_nMinPasswordLength;
		}
		
		public virtual void setMinimumPasswordLength(int length)
		{
			this.m_nMinPasswordLength = length;
		}
		
		public virtual int getPasswordExpirationPeriod()
		{
			return this.m_nPasswordValidityLength;
		}
		
		public virtual void setPasswordExpirationPeriod(int nDays)
		{
			this.m_nPasswordValidityLength = nDays;
		}
		
		public virtual int getFailedLoginLimit()
		{
			return this.m_nFailedLoginLimit;
		}
		
		public virtual void setFailedLoginLimit(int nAttempts)
		{
			this.m_nFailedLoginLimit = nAttempts;
		}
		
		public virtual int getFailedLoginLockout()
		{
			return this.m_nFailedLoginLockout;
		}
		
		public virtual void setFailedLoginLockout(int nMinutes)
		{
			this.m_nFailedLoginLockout = nMinutes;
		}
		
		public virtual bool getNotifyByEmail()
		{
			if ((this.m_dwAlertFlags & 2) == 0)
				return false;
			return true;
		}
		
		public virtual void setNotifyByEmail(bool bAlert)
		{
			if (bAlert)
			{
				this.m_dwAlertFlags |= 2;
				return ;
			}
			// -3 is the complement of 2, so this clears only the email bit and leaves bits 1 and 4
			// as they were.
			this.m_dwAlertFlags &= - 3;
		}
		
		public virtual int getSecurityLogAutoPurgeDays()
		{
			return this.m_nSecLogAutoPurgeDays;
		}
		
		public virtual void setSecurityLogAutoPurgeDays(int nDays)
		{
			this.m_nSecLogAutoPurgeDays = nDays;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		[com.ms.vjsharp.cor.JavaFlags(8)]
		internal static SystemPolicy read(com.quavavio.starteam.vts.comm.Command cmd)
		{
			SystemPolicy systemPolicy = new SystemPolicy();
			systemPolicy.readGuts(cmd);
			return systemPolicy;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual void readGuts(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// The revision comes from cmd itself rather than from the stream, and it must be
			// captured first because it decides whether the last field is present.
			this.m_revisionLevel = cmd.getRevisionLevel();
			this.m_dwProtectFlags = cmd.readInt();
			this.m_nMinPasswordLength = cmd.readInt();
			this.m_nPasswordValidityLength = cmd.readInt();
			this.m_nFailedLoginLimit = cmd.readInt();
			this.m_nFailedLoginLockout = cmd.readInt();
			this.m_dwAlertFlags = cmd.readInt();
			// The audit masks have no accessors in this class; they are only moved between the
			// stream and the fields, so a read followed by a write keeps them.
			this.m_dwAuditSuccess = cmd.readInt();
			this.m_dwAuditFailure = cmd.readInt();
			if (this.m_revisionLevel >= 60)
			{
				this.m_nSecLogAutoPurgeDays = cmd.readInt();
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual void writeGuts(com.quavavio.starteam.vts.comm.Command cmd)
		{
			cmd.writeInt(this.m_dwProtectFlags);
			cmd.writeInt(this.m_nMinPasswordLength);
			cmd.writeInt(this.m_nPasswordValidityLength);
			cmd.writeInt(this.m_nFailedLoginLimit);
			cmd.writeInt(this.m_nFailedLoginLockout);
			cmd.writeInt(this.m_dwAlertFlags);
			cmd.writeInt(this.m_dwAuditSuccess);
			cmd.writeInt(this.m_dwAuditFailure);
			// Uses the outgoing command's revision, not m_revisionLevel, so a policy read at one
			// revision can be written at another; the reader must apply the same threshold of 60
			// or the two streams fall out of step.
			if (cmd.getRevisionLevel() >= 60)
			{
				cmd.writeInt(this.m_nSecLogAutoPurgeDays);
			}
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		private void initFields()
		{
			// All fields start at 0, so a fresh policy has no protection or alert bits set.
			this.m_revisionLevel = 0;
			this.m_dwProtectFlags = 0;
			this.m_nMinPasswordLength = 0;
			this.m_nPasswordValidityLength = 0;
			this.m_nFailedLoginLimit = 0;
			this.m_nFailedLoginLockout = 0;
			this.m_dwAlertFlags = 0;
			this.m_dwAuditSuccess = 0;
			this.m_dwAuditFailure = 0;
			this.m_nSecLogAutoPurgeDays = 0;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
