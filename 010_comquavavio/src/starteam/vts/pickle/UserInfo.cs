/*
 * Extends the self-user record with account status, a weekly access policy, group IDs, a log-on
 * count and a workstation list. readUserInfo fills these from a Command stream right after the
 * base fields. The two seven-entry time arrays are allocated in the constructor so the reader can
 * fill them in place.
 */
using System.ComponentModel;
using System.Text;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
using java.lang;
using java.text;

namespace com.quavavio.starteam.vts.pickle
{
	internal class UserInfo : SelfUserInfo
	{
		public int m_accountStatus;

		public int m_accessPolicyDaysAllowed;

		public int m_accessPolicyTimeZoneShift;

		/// <summary>
		/// Paired by index with m_accessPolicyTimes2, one pair per day from 0 to 6; ToString prints
		/// each pair as "t1 .. t2".
		/// </summary>
		public int[] m_accessPolicyTimes1;

		public int[] m_accessPolicyTimes2;

		public int[] m_groupIDs;

		public int m_logOnCount;

		public string[] m_workstations;

		public UserInfo()
		{
			initAccessPolicyTimes();
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void writeUserInfo(Command store)
		{
			Assert.internalError("UserInfo.writeUserInfo()");
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void readUserInfo(Command store)
		{
			base.readSelfUserInfo(store);
			m_accountStatus = store.readInt();
			m_accessPolicyDaysAllowed = store.readInt();
			int i = 0;
			// Relies on the constructor having sized both arrays to 7; a reading error partway
			// through leaves earlier entries already overwritten.
			while (i < 7)
			{
				m_accessPolicyTimes1[i] = store.readInt();
				m_accessPolicyTimes2[i] = store.readInt();
				i++;
			}
			m_accessPolicyTimeZoneShift = store.readInt();
			int count = store.readInt();
			m_groupIDs = new int[count];
			int j = 0;
			while (j < m_groupIDs.Length)
			{
				m_groupIDs[j] = store.readInt();
				j++;
			}
			m_logOnCount = store.readInt();
			count = store.readInt();
			m_workstations = new string[count];
			int k = 0;
			while (k < m_workstations.Length)
			{
				m_workstations[k] = store.readString();
				k++;
			}
		}

		/// <summary>
		/// Writes one labelled line per field, using the system line separator, and prints each day
		/// as "index: t1 .. t2".
		/// </summary>
		public override string ToString()
		{
			string value = java.lang.System.getProperty("line.separator");
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(base.ToString() + value);
			stringBuilder.Append(" AccountStatus: " + m_accountStatus + value);
			stringBuilder.Append(" AccessPolicyDaysAllowed: " + m_accessPolicyDaysAllowed + value);
			stringBuilder.Append(" AccessPolicyTimes: " + m_accessPolicyTimeZoneShift + value);
			string pattern = "  {0}: {1} .. {2}" + value;
			for (int i = 0; i < 7; i++)
			{
				stringBuilder.Append(MessageFormat.format(pattern, new object[]
				{
					new Integer(i),
					new Integer(m_accessPolicyTimes1[i]),
					new Integer(m_accessPolicyTimes2[i])
				}));
			}
			stringBuilder.Append(" AccessPolicyTimeZoneShift: " + m_accessPolicyTimeZoneShift + value);
			stringBuilder.Append("GroupIDs:");
			for (int j = 0; j < m_groupIDs.Length; j++)
			{
				stringBuilder.Append(" " + Integer.toString(m_groupIDs[j]));
			}
			stringBuilder.Append(value);
			stringBuilder.Append("LogOnCount: " + m_logOnCount + value);
			stringBuilder.Append("Workstations: " + value);
			for (int k = 0; k < m_workstations.Length; k++)
			{
				stringBuilder.Append(" " + m_workstations[k]);
			}
			stringBuilder.Append(value);
			return stringBuilder.ToString();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		private void initAccessPolicyTimes()
		{
			// Seven entries each, one per day, matching the fixed loop in readUserInfo and
			// ToString.
			m_accessPolicyTimes1 = new int[7];
			m_accessPolicyTimes2 = new int[7];
		}
	}
}
