// Fields of the partial classes in UserAccount_Data.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class UserAccount_Data
	{
		/// <summary>The password that stands for none: a mangled-length run of zero bytes.</summary>
		internal static readonly sbyte[] NULL_PASSWORD = new sbyte[128];

		private int m_id;
		private System.String m_fullName;
		private System.String m_logOnName;
		private sbyte[] m_password;
		private int m_accountStatus;
		private int m_accessPolicyDaysAllowed;
		private int m_accessPolicyTimeZoneShift;
		/// <summary>Allowed access times per weekday: two ranges, start and end.</summary>
		private short[] m_start1;
		private short[] m_end1;
		private short[] m_start2;
		private short[] m_end2;
		private int[] m_groupIDs;
		private int m_logOnCount;
		private System.String[] m_workstations;
		private System.String m_emailAddress;
		private System.String m_phoneNumber;
		private System.String m_faxNumber;
		private System.String m_pagerNumber;
		private System.String m_vmailNumber;
		private System.String m_postalAddress;
		private bool m_bValidateThroughDirectoryService;
		private System.String m_distinguishedName;
		private bool m_bHasFixedLicense;
	}
}
