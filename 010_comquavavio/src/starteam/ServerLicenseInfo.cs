/*
 * Holds four license counts that a server command reports: fixed and floating licenses, each as a
 * total and an available number. read builds an instance whose constructor zeroes all counts
 * through nt. It then calls readGuts, which fills the counts from the Command stream in order,
 * using a layout chosen by the command's revision level. Callers see the counts only through the
 * getters.
 */
namespace com.quavavio.starteam
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.lang;
    using Command = com.quavavio.starteam.vts.comm.Command;
    using System.ComponentModel;

	public class ServerLicenseInfo
	{
		private int m_nTotalFixedLicenses;
		private int m_nAvailFixedLicenses;
		private int m_nTotalFloatingLicenses;
		private int m_nAvailFloatingLicenses;

		[JavaFlags(0)]
		internal ServerLicenseInfo()
		{
			this.nt();
		}

		public virtual int getTotalFixedLicenses()
		{
			return m_nTotalFixedLicenses;
		}

		public virtual int getAvailableFixedLicenses()
		{
			return m_nAvailFixedLicenses;
		}

		public virtual int getTotalFloatingLicenses()
		{
			return m_nTotalFloatingLicenses;
		}

		public virtual int getAvailableFloatingLicenses()
		{
			return m_nAvailFloatingLicenses;
		}

		[JavaFlags(8), JavaThrownExceptions("1;java/io/IOException;")]
		internal static ServerLicenseInfo read(Command cmd)
		{
			ServerLicenseInfo result = new ServerLicenseInfo();
			result.readGuts(cmd);
			return result;
		}

		[JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
		internal virtual void readGuts(Command aCmd)
		{
			// At revision 0x54 or higher, four ints are read in field order, and then one raw
			// value is read and discarded.
			if (aCmd.getRevisionLevel() >= 0x54)
			{
				m_nTotalFixedLicenses = aCmd.readInt();
				m_nAvailFixedLicenses = aCmd.readInt();
				m_nTotalFloatingLicenses = aCmd.readInt();
				m_nAvailFloatingLicenses = aCmd.readInt();
				aCmd.readRaw();
			}
			else
			{
				// Below 0x54, only the total fixed count is kept, and the two ints after it are
				// read and dropped. For example, at revision 0x53, getAvailableFloatingLicenses
				// returns 0.
				m_nTotalFixedLicenses = aCmd.readInt();
				m_nAvailFixedLicenses = 0;
				m_nTotalFloatingLicenses = 0;
				m_nAvailFloatingLicenses = 0;
				aCmd.readInt();
				aCmd.readInt();
			}
		}


		/// <summary>
		///     This method is automatically called from the constructors. 
		/// </summary>
		/// <summary> Sets all non-inherited and non-static variables to their initial values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
		private void nt()
		{
			m_nTotalFixedLicenses = 0;
			m_nAvailFixedLicenses = 0;
			m_nTotalFloatingLicenses = 0;
			m_nAvailFloatingLicenses = 0;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
