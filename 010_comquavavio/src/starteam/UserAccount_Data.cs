#pragma warning disable 108

using System;
using System.ComponentModel;

namespace com.quavavio.starteam
{
	/// <summary>
	/// <p>The STARTEAM::USER_DATA object contains code that implements part of the
	/// UserAccount class.</p>
	/// </summary>
	/// <seealso cref="com.quavavio.starteam.UserAccount">
	/// </seealso>
	/// <seealso cref="com.quavavio.starteam.User">
	/// </seealso>
	/// <seealso cref="com.quavavio.starteam.ClientUser">
	/// </seealso>
	/// <seealso cref="com.quavavio.starteam.Group">
	/// </seealso>
	/// <seealso cref="com.quavavio.starteam.GroupMembership">
	/// </seealso>
	/// <seealso cref="com.quavavio.starteam.Groups">
	/// </seealso>
	/// <seealso cref="com.quavavio.starteam.Users">
	/// </seealso>
	/// <seealso cref="com.quavavio.starteam.UsersAndGroups">
	/// </seealso>
	internal partial class UserAccount_Data : Cacheable
	{
		/// <summary>
		/// <p>Copies this object.  Used only by the cache -- rarely called.</p>
		/// </summary>
		/// <returns>Copy of the "full" object as a java.lang.Object.</returns>
		internal override object copy()
		{
			// The four time arrays, the group IDs and the workstation list are each given a new
			// array. After this, changing the copy's arrays never affects this object. Workstation
			// strings are shared, as they are immutable.
			UserAccount_Data result = (UserAccount_Data)base.copy();

			result.m_start1 = new short[this.m_start1.Length];
			for (int i = 0; i < this.m_start1.Length; i++)
			{
				result.m_start1[i] = this.m_start1[i];
			}
			result.m_end1 = new short[this.m_end1.Length];
			for (int i = 0; i < this.m_end1.Length; i++)
			{
				result.m_end1[i] = this.m_end1[i];
			}
			result.m_start2 = new short[this.m_start2.Length];
			for (int i = 0; i < this.m_start2.Length; i++)
			{
				result.m_start2[i] = this.m_start2[i];
			}
			result.m_end2 = new short[this.m_end2.Length];
			for (int i = 0; i < this.m_end2.Length; i++)
			{
				result.m_end2[i] = this.m_end2[i];
			}
			result.m_groupIDs = new int[this.m_groupIDs.Length];
			for (int i = 0; i < this.m_groupIDs.Length; i++)
			{
				result.m_groupIDs[i] = this.m_groupIDs[i];
			}
			result.m_workstations = new string[this.m_workstations.Length];
			for (int i = 0; i < this.m_workstations.Length; i++)
			{
				result.m_workstations[i] = this.m_workstations[i];
			}
			return result;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void  initializeFields()
		{
			// An ID of -1 marks an account not yet saved; isNew tests for it. The time arrays must
			// hold exactly seven entries, one per day, because readUserInfo and the access-time
			// accessors index them 0..6.
			this.m_id = -1;
			this.m_fullName = "";
			this.m_emailAddress = "";
			this.m_postalAddress = "";
			this.m_faxNumber = "";
			this.m_pagerNumber = "";
			this.m_phoneNumber = "";
			this.m_vmailNumber = "";
			this.m_logOnName = "";
			// A new account holds the mangled form of an empty password, not NULL_PASSWORD.
			this.m_password = manglePassword("");
			this.m_accountStatus = 0;
			this.m_accessPolicyDaysAllowed = 0;
			this.m_start1 = new short[] { 0, 0, 0, 0, 0, 0, 0 };
			this.m_end1 = new short[] { 0, 0, 0, 0, 0, 0, 0 };
			this.m_start2 = new short[] { 0, 0, 0, 0, 0, 0, 0 };
			this.m_end2 = new short[] { 0, 0, 0, 0, 0, 0, 0 };
			this.m_accessPolicyTimeZoneShift = 0;
			this.m_groupIDs = new int[0];
			this.m_logOnCount = 0;
			this.m_workstations = new string[0];
			this.m_bValidateThroughDirectoryService = false;
			this.m_distinguishedName = "";
			this.m_bHasFixedLicense = false;
		}

		/// <summary>
		/// <p>Default Constructor used by cache -- rarely called.</p>
		/// </summary>
		internal UserAccount_Data()
		{
			this.initializeFields();
		}

		internal override int getID()
		{
			return this.m_id;
		}

		internal virtual void  setID(int id)
		{
			this.m_id = id;
		}

		internal virtual string getName()
		{
			return this.m_fullName;
		}

		internal virtual void  setName(string name)
		{
			this.m_fullName = name;
		}

		internal virtual string getEmailAddress()
		{
			return this.m_emailAddress;
		}

		internal virtual void  setEmailAddress(string emailAddress)
		{
			this.m_emailAddress = emailAddress;
		}

		internal virtual string getPostalAddress()
		{
			return this.m_postalAddress;
		}

		internal virtual void  setPostalAddress(string postalAddress)
		{
			this.m_postalAddress = postalAddress;
		}

		internal virtual string getFaxNumber()
		{
			return this.m_faxNumber;
		}

		internal virtual void  setFaxNumber(string faxNumber)
		{
			this.m_faxNumber = faxNumber;
		}

		internal virtual string getPagerNumber()
		{
			return this.m_pagerNumber;
		}

		internal virtual void  setPagerNumber(string pagerNumber)
		{
			this.m_pagerNumber = pagerNumber;
		}

		internal virtual string getPhoneNumber()
		{
			return this.m_phoneNumber;
		}

		internal virtual void  setPhoneNumber(string phoneNumber)
		{
			this.m_phoneNumber = phoneNumber;
		}

		internal virtual string getVoiceMailNumber()
		{
			return this.m_vmailNumber;
		}

		internal virtual void  setVoiceMailNumber(string voiceMailNumber)
		{
			this.m_vmailNumber = voiceMailNumber;
		}

		internal virtual string getLogOnName()
		{
			return this.m_logOnName;
		}

		internal virtual void  setLogOnName(string logOnName)
		{
			this.m_logOnName = logOnName;
		}

		internal virtual void  setPassword(string password)
		{
			this.m_password = manglePassword(password);
		}

		protected internal virtual sbyte[] getPassword()
		{
			return this.m_password;
		}

		internal virtual int getAccountStatus()
		{
			return this.m_accountStatus;
		}

		internal virtual void  setAccountStatus(int status)
		{
			this.validAccountStatus(status);
			this.m_accountStatus = status;
		}

		internal virtual int getAccessPolicy()
		{
			return this.m_accessPolicyDaysAllowed;
		}

		internal virtual void  setAccessPolicy(int policy)
		{
			this.validPolicy(policy);
			this.m_accessPolicyDaysAllowed = policy;
		}

		internal virtual int getPolicyTimeZoneShift()
		{
			return this.m_accessPolicyTimeZoneShift;
		}

		internal virtual void  setPolicyTimeZoneShift(int shift)
		{
			this.m_accessPolicyTimeZoneShift = shift;
		}

		internal virtual int getLogOnCount()
		{
			return this.m_logOnCount;
		}

		internal virtual string[] getWorkstations()
		{
			// This returns the internal array, so changes made by the caller alter this object.
			return this.m_workstations;
		}

		internal virtual bool getValidateThroughDirectoryService()
		{
			return this.m_bValidateThroughDirectoryService;
		}

		internal virtual void  setValidateThroughDirectoryService(bool bValidateThroughDirectoryService)
		{
			this.m_bValidateThroughDirectoryService = bValidateThroughDirectoryService;
		}

		internal virtual string getDistinguishedName()
		{
			return this.m_distinguishedName;
		}

		internal virtual void  setDistinguishedName(string distinguishedName)
		{
			this.m_distinguishedName = distinguishedName;
		}

		internal virtual bool getHasFixedLicense()
		{
			return this.m_bHasFixedLicense;
		}

		internal virtual void  setHasFixedLicense(bool bFixed)
		{
			this.m_bHasFixedLicense = bFixed;
		}

		internal virtual int getAccessStartTime1(int dayOfWeek)
		{
			this.validDay(dayOfWeek);
			return this.m_start1[dayOfWeek];
		}

		internal virtual int getAccessStartTime2(int dayOfWeek)
		{
			this.validDay(dayOfWeek);
			return this.m_start2[dayOfWeek];
		}

		internal virtual int getAccessEndTime1(int dayOfWeek)
		{
			this.validDay(dayOfWeek);
			return this.m_end1[dayOfWeek];
		}

		internal virtual int getAccessEndTime2(int dayOfWeek)
		{
			this.validDay(dayOfWeek);
			return this.m_end2[dayOfWeek];
		}

		internal virtual void  setAccessTimes(int dayOfWeek, int start1, int end1, int start2, int end2)
		{
			// All four times are checked before any is stored, so an invalid value leaves the
			// day's previous times untouched.
			this.validDay(dayOfWeek);
			short validStart1 = this.validTime(start1);
			short validStart2 = this.validTime(start2);
			short validEnd1 = this.validTime(end1);
			short validEnd2 = this.validTime(end2);
			this.m_start1[dayOfWeek] = validStart1;
			this.m_start2[dayOfWeek] = validStart2;
			this.m_end1[dayOfWeek] = validEnd1;
			this.m_end2[dayOfWeek] = validEnd2;
		}

		/// <summary> Checks validity of an account status.</summary>
		/// <throws>  IllegalArgumentException  if the given value is not valid. </throws>
		private void  validAccountStatus(int status)
		{
			// Statuses 0 through 4 are accepted. The error message lists the five matching status
			// names in that order.
			switch (status)
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
					return;
			}
			string statusList = Res.formatKey(ResIDs.LIST_FMT, new object[] { "STATUS_NORMAL", "STATUS_LOCKED_OUT" });
			statusList = Res.formatKey(ResIDs.LIST_FMT, new object[] { statusList, "STATUS_SUSPENDED" });
			statusList = Res.formatKey(ResIDs.LIST_FMT, new object[] { statusList, "STATUS_PASSWORD_CHANGE_REQUIRED" });
			statusList = Res.formatKey(ResIDs.LIST_FMT, new object[] { statusList, "STATUS_PASSWORD_CHANGE_NOTIFIED" });
			object[] args = new object[] { new java.lang.Integer(status), statusList };
			throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_ACCOUNT_STATUS_FMT, args));
		}

		/// <summary> Checks validity of the "policy bits".</summary>
		/// <throws>  IllegalArgumentException  if the "policy bits" are not valid. </throws>
		private void  validPolicy(int policy)
		{
			// Policies 0 through 2 are accepted, listed in the message as ALWAYS, STANDARD and
			// CUSTOM.
			switch (policy)
			{
				case 0:
				case 1:
				case 2:
					return;
			}
			string policyList = Res.formatKey(ResIDs.LIST_FMT, new object[] { "POLICY_ALWAYS", "POLICY_STANDARD" });
			policyList = Res.formatKey(ResIDs.LIST_FMT, new object[] { policyList, "POLICY_CUSTOM" });
			object[] args = new object[] { new java.lang.Integer(policy), policyList };
			throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_ACCESS_POLICY_FMT, args));
		}

		/// <summary> Checks validity of a day of the week.</summary>
		/// <throws>  IllegalArgumentException  if the given value is not valid. </throws>
		private void  validDay(int day)
		{
			// Days run 0 (Sunday) to 6 (Saturday), matching the seven entries in each access-time
			// array.
			if (day < 0 || day > 6)
			{
				object[] args = new object[] { new java.lang.Integer(day), new java.lang.Integer(0), "DAY_SUNDAY", new java.lang.Integer(6), "DAY_SATURDAY" };
				throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_DAY_OF_WEEK_FMT, args));
			}
		}

		/// <summary> Checks validity of a time of the day.</summary>
		/// <throws>  IllegalArgumentException  if the given value is not valid. </throws>
		/// <returns>The time as minutes from midnight.</returns>
		private short validTime(int minutesFromMidnight)
		{
			int minMinutes = 0;
			int maxMinutes = 23 * 60 + 59;
			int noTime = - 1;
			// -1 is accepted as "no time" and passes through unchanged. Any other value must fall
			// in 0..1439, where 1439 = 23 * 60 + 59 is 23:59. That whole range fits in a short, so
			// the cast below cannot overflow.
			if (minutesFromMidnight != noTime)
			{
				if (minutesFromMidnight < minMinutes || minutesFromMidnight > maxMinutes)
				{
					object[] args = new object[] { new java.lang.Integer(minutesFromMidnight), new java.lang.Integer(minMinutes), new java.lang.Integer(maxMinutes), new java.lang.Integer(noTime) };
					throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_MINUTES_FROM_MIDNIGHT_FMT, args));
				}
			}
			return (short) minutesFromMidnight;
		}

		/// <summary>Returns "true" if this is newly created account -- has not been saved
		/// back to the server.</summary>
		/// <returns>true if this is a newly instantiated account.
		/// </returns>
		internal virtual bool isNew()
		{
			// -1 is the ID set by initializeFields; a saved account gets its ID from the store.
			return this.getID() == - 1;
		}

		public override string ToString()
		{
			return this.getName();
		}

		/// <summary>Mangles the user's password to impede snooping.</summary>
		/// <returns>Well -- mangles it. </returns>
		internal static sbyte[] manglePassword(string password)
		{
			int maxLength = 128;
			sbyte[] utf8 = com.quavavio.util.UTF8.StringToUtf8(password);

			// The result is always 128 bytes, so the encoded password may be at most 127 bytes.
			// Multi-byte UTF-8 characters count once per byte, not once per character.
			if (utf8.Length >= maxLength)
			{
				object[] args = new object[] { new java.lang.Integer(maxLength - 1) };
				throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_PASSWORD_LENGTH_FMT, args));
			}
			sbyte[] mangled = new sbyte[maxLength];
			int fill = 255;
			for (int i = 0; i < maxLength; i++)
			{
				mangled[i] = (sbyte) fill;
			}
			// The bound on count never limits here, since the length check above already keeps
			// utf8.Length at 127 or less.
			for (int count = Math.Min(maxLength, utf8.Length), i = 0; i < count; i++)
			{
				mangled[i] = utf8[i];
			}
			// Every one of the 128 bytes, padding included, is XORed with the UTF-8 length. For
			// "abc" (length 3) the bytes 0x61 0x62 0x63 become 0x62 0x61 0x60, and each 0xFF pad
			// byte becomes 0xFC.
			for (int i = 0; i < maxLength; i++)
			{
				int value = mangled[i] ^ utf8.Length;
				mangled[i] = (sbyte) (value & 255);
			}
			return mangled;
		}

		/// <summary>Returns the mangled password as a Java String</summary>
		/// <param name="mangledPwd">The mangled password as a byte array</param>
		/// <returns>The mangled password as a Java String</returns>
		internal static string mangledPasswordAsString(sbyte[] mangledPwd)
		{
			var buffer = new java.lang.StringBuffer();
			for (int i = 0; i < mangledPwd.Length; i++)
			{
				// Each byte is masked to 0..255 and stored as one char. mangledPasswordAsBytes
				// reverses this exactly, so a byte array round-trips through the string form
				// unchanged.
				buffer.append((char) (mangledPwd[i] & 255));
			}
			return buffer.ToString();
		}

		/// <summary>Returns the mangled password as a byte array</summary>
		/// <param name="mangledPassword">The mangled password as a String</param>
		/// <returns>The mangled password as a byte array</returns>
		internal static sbyte[] mangledPasswordAsBytes(string mangledPassword)
		{
			int length = mangledPassword.Length;
			sbyte[] bytes = new sbyte[length];
			for (int i = 0; i < length; i++)
			{
				// Only the low 8 bits of each char are kept. A char above 255 therefore loses its
				// high bits rather than causing an error.
				bytes[i] = (sbyte) (mangledPassword[i] & 255);
			}
			return bytes;
		}

		/// <summary>Returns the array of ids of the groups that this person is in.</summary>
		/// <returns>IDs of the groups this user is in.
		/// </returns>
		internal virtual int[] getGroupIDs()
		{
			// This returns the internal array, not a copy.
			return this.m_groupIDs;
		}

		/// <summary>Determines if this person is a member of a given group.</summary>
		/// <returns>True if the user is a member of the group with ID groupID.
		/// </returns>
		/// <param name="groupID">The ID of the group to check.
		/// </param>
		internal virtual bool hasGroup(int groupID)
		{
			bool found = false;
			// This is a linear scan that stops at the first match. An empty array returns false.
			for (int i = 0; i < this.m_groupIDs.Length; i++)
			{
				if (this.m_groupIDs[i] == groupID)
				{
					found = true;
					break;
				}
			}
			return found;
		}

		/// <summary>Sets the array of ids of the groups that this person is in.</summary>
		/// <param name="groupIDs">The IDs of the groups that this user is a member of.
		/// </param>
		internal virtual void  setGroupIDs(int[] groupIDs)
		{
			// The caller's array is stored as is, not copied. Later changes to it show through
			// this object.
			this.m_groupIDs = groupIDs;
		}

		/// <summary>Adds a group ID to the array of groups this person is in.</summary>
		/// <param name="gid">The ID of the group to add.
		/// </param>
		internal virtual void  addGroupID(int gid)
		{
			int count = this.m_groupIDs.Length;
			// A new array is built on each call instead of growing the old one. Arrays handed out
			// earlier by getGroupIDs keep their old contents. Duplicates are not checked, so
			// adding an ID twice stores it twice.
			int[] groupIDs = new int[count + 1];
			java.lang.System.arraycopy(this.m_groupIDs, 0, groupIDs, 0, count);
			groupIDs[count] = gid;
			this.m_groupIDs = groupIDs;
		}

		/// <summary>Returns a string containing a debug dump of this object.</summary>
		/// <returns>Returns a bunch of stuff for debugging.
		/// </returns>
		internal virtual string debugDump()
		{
			string newLine = Environment.NewLine;
			var buffer = new java.lang.StringBuffer(150);
			buffer.append(base.ToString() + newLine);
			buffer.append(" Name: " + this.getName() + newLine);
			buffer.append(" EmailAddress: " + this.getEmailAddress() + newLine);
			buffer.append(" PostalAddress: " + this.getPostalAddress() + newLine);
			buffer.append(" FaxNumber: " + this.getFaxNumber() + newLine);
			buffer.append(" PagerNumber: " + this.getPagerNumber() + newLine);
			buffer.append(" PhoneNumber: " + this.getPhoneNumber() + newLine);
			buffer.append(" VoiceMailNumber: " + this.getVoiceMailNumber() + newLine);
			buffer.append(" LogOnName: " + this.getLogOnName() + newLine);
			buffer.append(" LogOnCount: " + this.getLogOnCount() + newLine);
			buffer.append(" AccountStatus: " + this.getAccountStatus() + newLine);
			buffer.append(" AccessPolicy: " + this.getAccessPolicy() + newLine);
			buffer.append(" PolicyTimeZoneShift: " + this.getPolicyTimeZoneShift() + newLine);
			buffer.append("   Sun: " + this.range(0) + newLine);
			buffer.append("   Mon: " + this.range(1) + newLine);
			buffer.append("   Tue: " + this.range(2) + newLine);
			buffer.append("   Wed: " + this.range(3) + newLine);
			buffer.append("   Thu: " + this.range(4) + newLine);
			buffer.append("   Fri: " + this.range(5) + newLine);
			buffer.append("   Sat: " + this.range(6) + newLine);
			buffer.append(" Workstations: " + newLine);
			for (int i = 0; i < this.m_workstations.Length; i++)
			{
				buffer.append("   [" + i + "]: " + this.m_workstations[i] + newLine);
			}
			buffer.append("HasFixedLicense: " + (this.m_bHasFixedLicense ? "true" : "false") + newLine);
			return buffer.ToString();
		}

		private string range(int day)
		{
			// Unset times print as -1. Each day shows as "start1 .. end1; start2 .. end2".
			return this.getAccessStartTime1(day) + " .. " + this.getAccessEndTime1(day) + "; " + this.getAccessStartTime2(day) + " .. " + this.getAccessEndTime2(day);
		}

		/// <summary> Reads in additional user data.</summary>
		/// <param name="store">Container to read this information from.
		/// </param>
		/// <throws>  IOException if Command read routines fail. </throws>
		internal virtual void  readUserInfo(com.quavavio.starteam.vts.comm.Command store)
		{
			this.readSelfUserInfo(store);
			// Values read from the store skip validAccountStatus and validPolicy and are stored as
			// received.
			this.m_accountStatus = store.readInt();
			this.m_accessPolicyDaysAllowed = store.readInt();
			// Each day is read as start1, end1, start2, end2, interleaved per day. writeUserInfo
			// writes the same order, and the existing seven-element arrays are filled in place.
			for (int i = 0; i < 7; i++)
			{
				this.m_start1[i] = (short) store.readShort();
				this.m_end1[i] = (short) store.readShort();
				this.m_start2[i] = (short) store.readShort();
				this.m_end2[i] = (short) store.readShort();
			}
			this.m_accessPolicyTimeZoneShift = store.readInt();
			int count = store.readInt();
			// Negative counts are rejected before any array is allocated. A count of zero yields
			// an empty array.
			if (count < 0)
			{
				throw new java.lang.NegativeArraySizeException();
			}
			this.m_groupIDs = new int[count];
			for (int i = 0; i < this.m_groupIDs.Length; i++)
			{
				this.m_groupIDs[i] = store.readInt();
			}
			this.m_logOnCount = store.readInt();
			count = store.readInt();
			if (count < 0)
			{
				throw new java.lang.NegativeArraySizeException();
			}
			this.m_workstations = new string[count];
			for (int i = 0; i < this.m_workstations.Length; i++)
			{
				this.m_workstations[i] = (string) store.readString();
			}
			// Both optional trailing fields are gated on the store's revision and protocol
			// support. The same conditions and order appear in writeUserInfo, so reader and writer
			// agree on the layout.
			if (store.getRevisionLevel() >= 84)
			{
				this.m_bHasFixedLicense = store.readInt() != 0;
			}
			if (store.supports((short) 100, "1.11"))
			{
				this.m_bValidateThroughDirectoryService = store.readBoolean();
				this.m_distinguishedName = (string) store.readString();
			}
		}

		internal virtual void  readSelfUserInfo(com.quavavio.starteam.vts.comm.Command store)
		{
			this.setID(store.readInt());
			this.setName(store.readString());
			this.setEmailAddress(store.readString());
			this.setPostalAddress(store.readString());
			this.setFaxNumber(store.readString());
			this.setPagerNumber(store.readString());
			this.setPhoneNumber(store.readString());
			this.setVoiceMailNumber(store.readString());
			this.setLogOnName(store.readString());
			// The password format depends on the revision level: variant bytes at 67 and above, a
			// mangled string below. writeSelfUserInfo makes the same choice, and the two must stay
			// in step.
			if (store.getRevisionLevel() >= 67)
				this.m_password = store.readVariantBytes();
			else
			{
				string mangledPassword = store.readString();
				this.m_password = mangledPasswordAsBytes(mangledPassword);
			}
		}

		internal virtual void  writeSelfUserInfo(com.quavavio.starteam.vts.comm.Command store)
		{
			store.writeInt(this.getID());
			store.writeString(this.getName());
			store.writeString(this.getEmailAddress());
			store.writeString(this.getPostalAddress());
			store.writeString(this.getFaxNumber());
			store.writeString(this.getPagerNumber());
			store.writeString(this.getPhoneNumber());
			store.writeString(this.getVoiceMailNumber());
			store.writeString(this.getLogOnName());
			if (store.getRevisionLevel() >= 67)
				store.writeVariantBytes(this.getPassword());
			else
				store.writeString(mangledPasswordAsString(this.getPassword()));
		}

		/// <summary> Writes the members controlled by this class to the container
		/// given in sequential order.
		/// </summary>
		/// <param name="store">Container to write this information to.
		/// </param>
		/// <throws>  IOException if Command write routines fail. </throws>
		internal virtual void  writeUserInfo(com.quavavio.starteam.vts.comm.Command store)
		{
			this.writeSelfUserInfo(store);
			store.writeInt(this.m_accountStatus);
			store.writeInt(this.m_accessPolicyDaysAllowed);
			for (int i = 0; i < 7; i++)
			{
				store.writeShort(this.m_start1[i]);
				store.writeShort(this.m_end1[i]);
				store.writeShort(this.m_start2[i]);
				store.writeShort(this.m_end2[i]);
			}
			store.writeInt(this.m_accessPolicyTimeZoneShift);
			store.writeInt(this.m_groupIDs.Length);
			for (int j = 0; j < this.m_groupIDs.Length; j++)
			{
				store.writeInt(this.m_groupIDs[j]);
			}
			store.writeInt(this.m_logOnCount);
			store.writeInt(this.m_workstations.Length);
			for (int k = 0; k < this.m_workstations.Length; k++)
			{
				store.writeString(this.m_workstations[k]);
			}
			if (store.getRevisionLevel() >= 84)
			{
				store.writeInt((this.m_bHasFixedLicense?1:0));
			}
			if (store.supports((short) 100, "1.11"))
			{
				store.writeBoolean(this.m_bValidateThroughDirectoryService);
				store.writeString(this.m_distinguishedName);
			}
		}

		/// <summary>
		/// Compares this object to another.
		/// </summary>
		/// <returns>If the data objects are the same.</returns>
		/// <param name="object">Probably another instance of the same container.
		/// </param>
		public override bool isEqualTo(Cacheable @object)
		{
			if (@object != null && (@object is UserAccount_Data))
			{
				var other = (UserAccount_Data)(object)@object;
				if (this.getID() == other.getID() && (this.getName().Equals(other.getName())) && (this.getEmailAddress().Equals(other.getEmailAddress())) && (this.getPostalAddress().Equals(other.getPostalAddress())) && (this.getFaxNumber().Equals(other.getFaxNumber())) && (this.getPagerNumber().Equals(other.getPagerNumber())) && (this.getPhoneNumber().Equals(other.getPhoneNumber())) && (this.getVoiceMailNumber().Equals(other.getVoiceMailNumber())) && (this.getLogOnName().Equals(other.getLogOnName())) && this.getAccountStatus() == other.getAccountStatus() && this.getAccessPolicy() == other.getAccessPolicy() && this.getPolicyTimeZoneShift() == other.getPolicyTimeZoneShift() && this.getLogOnCount() == other.getLogOnCount() && (this.getHasFixedLicense() == other.getHasFixedLicense()) && (this.getValidateThroughDirectoryService() == other.getValidateThroughDirectoryService()) && this.getDistinguishedName() == other.getDistinguishedName())
				{
					int[] otherGroupIDs = other.getGroupIDs();
					// Lengths are compared before the element loops, so indexing the other
					// object's arrays stays in range. Order matters in both arrays. The password
					// is not part of the comparison.
					if (this.m_groupIDs.Length != otherGroupIDs.Length)
					{
						return false;
					}
					string[] otherWorkstations = other.getWorkstations();
					if (this.m_workstations.Length != otherWorkstations.Length)
					{
						return false;
					}
					for (int i = 0; i < 7; i++)
					{
						if (this.getAccessStartTime1(i) != other.getAccessStartTime1(i) || this.getAccessStartTime2(i) != other.getAccessStartTime2(i) || this.getAccessEndTime1(i) != other.getAccessEndTime1(i) || this.getAccessEndTime2(i) != other.getAccessEndTime2(i))
						{
							return false;
						}
					}
					for (int j = 0; j < this.m_groupIDs.Length; j++)
					{
						if (this.m_groupIDs[j] != otherGroupIDs[j])
						{
							return false;
						}
					}
					for (int k = 0; k < this.m_workstations.Length; k++)
					{
						if (!(this.m_workstations[k].Equals(otherWorkstations[k])))
						{
							return false;
						}
					}
					return true;
				}
			}
			return false;
		}

		protected internal virtual void  markPasswordClear()
		{
			// The shared NULL_PASSWORD instance is assigned, so isPasswordNull can match it by
			// reference.
			this.m_password = UserAccount_Data.NULL_PASSWORD;
		}

		/// <summary>
		/// Password Utility method. Tests whether the user password is a null password.
		/// Returns true if the password is the null password itself, or has the null
		/// password's length and consists only of zero bytes; otherwise returns false.
		/// </summary>
		protected internal virtual bool isPasswordNull()
		{
			// A fast path when markPasswordClear assigned the shared instance. The loop below also
			// accepts a separate array of the same length holding only zero bytes, such as one
			// read from the store.
			if (this.m_password == UserAccount_Data.NULL_PASSWORD)
				return true;
			if (this.m_password.Length != UserAccount_Data.NULL_PASSWORD.Length)
				return false;
			for (int i = 0; i < UserAccount_Data.NULL_PASSWORD.Length; i++)
				if (this.m_password[i] != 0)
					return false;
			return true;
		}
	}
}
