using System.Collections.Generic;

namespace com.quavavio.starteam
{
	using Command = com.quavavio.starteam.vts.comm.Command;
	using StringBuffer = java.lang.StringBuffer;
	using System.ComponentModel;
	using Vector = java.util.Vector;
  /// <summary>
  /// UserAccount class.
  /// <p>
  /// The StarTeam user identification information that is seen within the StarTeam interface
  /// is stored in the UserAccount class. Each UserAccount object contains the information
  /// that is necessary to identify a single user within StarTeam.
  /// </summary>
  /// <seealso cref="Server">
  /// </seealso>

  public partial class UserAccount : CacheRef
  {
    /// <summary>
    /// Wraps data already received from the server. No pending copy exists until a setter is
    /// called.
    /// </summary>
    internal UserAccount(Server s, UserAccount_Data userData) : base(userData)
    {
      initFields();
      m_server = s;
    }

    /// <summary>
    /// Shared field setup for both constructors. It starts with an empty group list and no pending
    /// edits.
    /// </summary>
    [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    void initFields()
    {
      m_groupList = new java.util.Vector();
      m_newData = null;
    }

    UserAccount_Data getData()
    {
      // Reads go to the pending edit copy when one exists, otherwise to the shared cached data, so
      // callers see their own unsaved changes.
      return m_newData != null?m_newData:(UserAccount_Data) getCachedObject();
    }

    /// <summary>
    /// Copy-on-write: the first setter call clones the cached data, and every later edit goes to
    /// that clone. The cached object stays untouched until update() publishes the clone.
    /// </summary>
    UserAccount_Data getNewData()
    {
      if (m_newData == null)
        m_newData = (UserAccount_Data) getData().copy();
      return m_newData;
    }

    /// <summary>
    /// A new account is always dirty. With no pending copy it is never dirty. A pending non-null
    /// password forces it dirty even when the other fields match the cache. Otherwise the pending
    /// copy is compared field by field with the cached data.
    /// </summary>
    bool isDirty()
    {
      bool isDirty = true;
      if (isNew())
        return isDirty;
      if (m_newData == null)
        return!isDirty;
      // A password set after the last save counts as a change on its own, because the comparison
      // below could report the copies equal.
      if (!m_newData.isPasswordNull())
        return isDirty;
      // getNewData() returns the existing m_newData here, because the earlier check returned when
      // it was null.
      return getNewData().isEqualTo(getCachedObject())?!isDirty:isDirty;
    }

    /// <summary>
    /// Create a new separate <code>UserAccount</code> object that represents
    /// the same physical user as this <code>UserAccount</code> object.
    /// <p>
    /// This method is not used for typical application development since the normal
    /// caching mechanism will keep multiple references to an object updated. It is
    /// provided for developers that require a separate instance that can be changed
    /// without affecting any other references. For example a separate instance of a <code>UserAccount</code>
    /// object might be needed in a drag and drop operation.
    /// </summary>
    /// <returns>Copy of the original objest containing the same configuration as
    /// the original and can be modified without affecting the original.</returns>
    public UserAccount copy()
    {
      // The data is deep-copied through copy(), and the group list is copied into a new Vector.
      // Membership edits through one object are not seen by the other.
      UserAccount userCopy = new UserAccount(m_server, (UserAccount_Data) getData().copy());
      userCopy.m_groupList = (java.util.Vector) m_groupList.clone();
      return userCopy;
    }

    /// <summary>
    /// Create a new <code>UserAccount</code> object.
    /// </summary>
    /// <param name="server">The Server to which this UserAccount will belong</param>
    /// <returns>New UserAccount object that has not yet been added to the repository</returns>
    public UserAccount(Server server) : base(new UserAccount_Data())
    {
      // setPassword("") goes through getNewData(), so a new account always holds a pending copy
      // from construction on.
      initFields();
      m_server = server;
      setPassword("");
    }

    /// <summary>
    /// Get the Id that the system uses to uniquely identify the <code>UserAccount</code>.
    /// </summary>
    /// <returns> Unique identifier for the user</returns>
    public override int getID()
    {
      return getData().getID();
    }

    /// <summary>
    /// Set the Id that the system uses to uniquely identify the <code>UserAccount</code>
    /// </summary>
    /// <param name="id"> Unique identifier for the user</param>

    internal void setID(int id)
    {
      getNewData().setID(id);
    }

    /// <summary>
    /// Get the name of the <code>UserAccount</code>
    /// </summary>
    /// <returns> Actual name of the user</returns>

    public string getName()
    {
      return getData().getName();
    }

    /// <summary>
    /// Set the name of the <code>UserAccount</code>
    /// </summary>
    /// <param name="name"> Actual name of the user</param>
    /// <exception cref="NullPointerException">
    /// (unchecked) parameter is null
    /// </exception>

    public void setName(string name)
    {
      getNewData().setName(name);
    }

    /// <summary>
    /// Get the email address associated with this <code>UserAccount</code>
    /// </summary>
    /// <returns> The users email address</returns>

    public string getEmailAddress()
    {
      return getData().getEmailAddress();
    }

    /// <summary>
    /// Set the email address associated with this <code>UserAccount</code>
    /// </summary>
    /// <param name="emailAddress"> Email address</param>

    public void setEmailAddress(string emailAddress)
    {
      getNewData().setEmailAddress(emailAddress);
    }

    /// <summary>
    /// Get the postal address associated with this <code>UserAccount</code>
    /// </summary>
    /// <returns> Postal address</returns>

    public string getPostalAddress()
    {
      return getData().getPostalAddress();
    }

    /// <summary>
    /// Set the postal address associated with this <code>UserAccount</code>
    /// </summary>
    /// <param name="postalAddress"> Postal address</param>

    public void setPostalAddress(string postalAddress)
    {
      getNewData().setPostalAddress(postalAddress);
    }

    /// <summary>
    /// Get the fax number associated with this <code>UserAccount</code>
    /// </summary>
    /// <returns> Fax number</returns>

    public string getFaxNumber()
    {
      return getData().getFaxNumber();
    }

    /// <summary>
    /// Set the fax number associated with this <code>UserAccount</code>
    /// </summary>
    /// <param name="faxNumber"> Fax number</param>

    public void setFaxNumber(string faxNumber)
    {
      getNewData().setFaxNumber(faxNumber);
    }

    /// <summary>
    /// Get the pager number associated with this <code>UserAccount</code>
    /// </summary>
    /// <returns> Pager number</returns>

    public string getPagerNumber()
    {
      return getData().getPagerNumber();
    }

    /// <summary>
    /// Set the pager number associated with this <code>UserAccount</code>
    /// </summary>
    /// <param name="pagerNumber"> Pager number</param>

    public void setPagerNumber(string pagerNumber)
    {
      getNewData().setPagerNumber(pagerNumber);
    }

    /// <summary>
    /// Get the phone number associated with this <code>UserAccount</code>
    /// </summary>
    /// <returns> Phone number</returns>

    public string getPhoneNumber()
    {
      return getData().getPhoneNumber();
    }

    /// <summary>
    /// Set the phone number associated with this <code>UserAccount</code>
    /// </summary>
    /// <param name="phoneNumber"> Phone number</param>

    public void setPhoneNumber(string phoneNumber)
    {
      getNewData().setPhoneNumber(phoneNumber);
    }

    /// <summary>
    /// Get the voice mail number associated with this <code>UserAccount</code>
    /// </summary>
    /// <returns> Voice mail number</returns>

    public string getVoiceMailNumber()
    {
      return getData().getVoiceMailNumber();
    }

    /// <summary>
    /// Set the voice mail number associated with this <code>UserAccount</code>
    /// </summary>
    /// <param name="voiceMailNumber"> Voice mail number</param>

    public void setVoiceMailNumber(string voiceMailNumber)
    {
      getNewData().setVoiceMailNumber(voiceMailNumber);
    }

    /// <summary>
    /// Get the unique name used while logging onto StarTeam
    /// <p>
    /// This unique logon name is controlled by the server if the accounts validation mode is
    /// server. This name must also match that specified when logging into the server.
    /// </summary>
    /// <returns> Log on name for the user</returns>

    public string getLogOnName()
    {
      return getData().getLogOnName();
    }

    /// <summary>
    /// Set the unique name used while logging onto StarTeam
    /// <p>
    /// This unique logon name is controlled by the server if the accounts validation mode is
    /// server. This name must also match that specified when logging into the server.
    /// </summary>
    /// <param name="logOnName"> Log on name for the user</param>

    public void setLogOnName(string logOnName)
    {
      getNewData().setLogOnName(logOnName);
    }

    /// <summary>
    /// Set the password for the <code>UserAccount</code>
    /// </summary>
    /// <param name="password"> Password for the user</param>

    public void setPassword(string password)
    {
      getNewData().setPassword(password);
    }

    /// <summary> 
    /// This method is used by the protocol layer in order to obtain
    /// the password. This method is not meant for external usage.
    /// </summary>
    /// <returns>
    /// Get the encrypted version of the users password
    /// <p>
    /// This returns the encrypted version of the password field.
    /// </returns>
    protected internal sbyte[] getPassword()
    {
      return getData().getPassword();
    }

    /// <summary>
    /// Get the bit mask field indicating the status of the <code>UserAccount</code>
    /// </summary>
    /// <returns> Status of the account
    /// </returns>
    /// <seealso cref="Constants.UserAccount.ACCT_SUSPENDED">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCT_LOCKED">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCT_FORCE_PASSWORD_CHANGE">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCT_SERVER_ADMIN">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCT_PROJECT_ADMIN">
    /// </seealso>

    public int getAccountStatus()
    {
      return getData().getAccountStatus();
    }

    /// <summary>
    /// Set the bit mask field indicating the status of the <code>UserAccount</code>
    /// </summary>
    /// <param name="status"> Status of the account</param>
    /// <seealso cref="Constants.UserAccount.ACCT_SUSPENDED">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCT_LOCKED">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCT_FORCE_PASSWORD_CHANGE">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCT_SERVER_ADMIN">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCT_PROJECT_ADMIN">
    /// </seealso>

    public void setAccountStatus(int status)
    {
      getNewData().setAccountStatus(status);
    }

    /// <summary>
    /// Get the policy indicating the policy to use if access time policies are used
    /// </summary>
    /// <returns> Access policy</returns>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_USE_FROM_MASTER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_ACCOUNT_GROUPS_OR">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_ACCOUNT_GROUPS_AND">
    /// </seealso>
    /// <seealso cref="#ACCTPOL_ACCOUNT_PLUS_GROUPS_OR">
    /// </seealso>
    /// <seealso cref="#ACCTPOL_ACCOUNT_PLUS_GROUPS_AND">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_ACCOUNT_ONLY">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_IGNORE">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_ASSUME_FIXED">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_ASSUME_CONCURRENT">
    /// </seealso>

    public int getAccessPolicy()
    {
      return getData().getAccessPolicy();
    }

    /// <summary>
    /// Set the policy indicating the policy to use if access time policies are used
    /// </summary>
    /// <param name="policy"> Access policy</param>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_USE_FROM_MASTER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_ACCOUNT_GROUPS_OR">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_ACCOUNT_GROUPS_AND">
    /// </seealso>
    /// <seealso cref="#ACCTPOL_ACCOUNT_PLUS_GROUPS_OR">
    /// </seealso>
    /// <seealso cref="#ACCTPOL_ACCOUNT_PLUS_GROUPS_AND">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_ACCOUNT_ONLY">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_IGNORE">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_ASSUME_FIXED">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTPOL_ASSUME_CONCURRENT">
    /// </seealso>

    public void setAccessPolicy(int policy)
    {
      getNewData().setAccessPolicy(policy);
    }

    /// <summary>
    /// Get the time zone shift indicating the server time zone versus account location time zone
    /// </summary>
    /// <returns> Time zone shift</returns>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_NO_DIFFERENCE">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_ONE_HOUR_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_TWO_HOURS_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_THREE_HOURS_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_FOUR_HOURS_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_FIVE_HOURS_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_SIX_HOURS_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_SEVEN_HOURS_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_ONE_HOUR_AHEAD_OF_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_TWO_HOURS_AHEAD_OF_SERVER">
    /// </seealso>

    public int getPolicyTimeZoneShift()
    {
      return getData().getPolicyTimeZoneShift();
    }

    /// <summary>
    /// Set the time zone shift indicating the server time zone versus account location time zone
    /// </summary>
    /// <param name="shift"> Time zone shift</param>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_NO_DIFFERENCE">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_ONE_HOUR_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_TWO_HOURS_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_THREE_HOURS_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_FOUR_HOURS_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_FIVE_HOURS_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_SIX_HOURS_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_SEVEN_HOURS_BEHIND_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_ONE_HOUR_AHEAD_OF_SERVER">
    /// </seealso>
    /// <seealso cref="Constants.UserAccount.ACCTDIFF_TWO_HOURS_AHEAD_OF_SERVER">
    /// </seealso>

    public void setPolicyTimeZoneShift(int shift)
    {
      getNewData().setPolicyTimeZoneShift(shift);
    }

    /// <summary>
    /// Get the number of times that this <code>UserAccount</code> has logged onto the server
    /// </summary>
    /// <returns> Number of times user has logged onto the server</returns>

    public int getLogOnCount()
    {
      return getData().getLogOnCount();
    }

    /// <summary>
    /// Get list of private workstations names that user is allowed to log on from
    /// </summary>
    /// <returns> List of private workstation names that the user is allowed to log onto</returns>

    public string[] getWorkstations()
    {
      return getData().getWorkstations();
    }

    /// <summary>
    /// Whether or not password validation is done through the directory service (e.g,
    /// LDAP) rather than through StarTeam.
    /// </summary>
    /// <returns>Whether password validation is done through a directory service</returns>

    public bool getValidateThroughDirectoryService()
    {
      return getData().getValidateThroughDirectoryService();
    }

    /// <summary>
    /// This setting specifies whether or not password validation is done
    /// through the directory service (e.g, LDAP) rather than through StarTeam.
    /// </summary>
    /// <param name="bValidateThroughDirectoryService">true if validation is done by the directory service</param>

    public void setValidateThroughDirectoryService(bool bValidateThroughDirectoryService)
    {
      getNewData().setValidateThroughDirectoryService(bValidateThroughDirectoryService);
    }

    /// <summary>
    /// If LDAP validation is being used, the DN (Distinguished Name) is used to
    /// validate against the directory service.
    /// </summary>
    /// <returns>The distinguished name associated with this account</returns>

    public string getDistinguishedName()
    {
      return getData().getDistinguishedName();
    }

    /// <summary>
    /// If LDAP validation is being used, the DN (Distinguished Name) is used to
    /// validate against the directory service.
    /// </summary>
    /// <param name="distinguishedName">The distinguished name for this account</param>

    public void setDistinguishedName(string distinguishedName)
    {
      getNewData().setDistinguishedName(distinguishedName);
    }

    /// <summary>
    /// Is this a limited access account.
    /// <p>
    /// For backwards compatibility, non-limited accounts only apply to servers that support
    /// floating licensing.
    /// </summary>
    /// <returns>Returns true is this user does not use one of the limited access licenses.</returns>

    public bool getHasFixedLicense()
    {
      // Servers with a revision level below 84 predate limited-access licensing, so every account
      // there is treated as fixed-license whatever the stored flag holds.
      return (m_server.getRevisionLevel() < 84) || getData().getHasFixedLicense();
    }

    /// <summary>
    /// If the server supports concurrent licensing, then this property determines whether or not the
    /// user is bound to a limited access license.
    /// <p>
    /// The protocol will throw an exception if the server does not support floating licenses
    /// or the server is not configured to do so. Clients can check <code>getSupportedFeatures().supportsConcurrentLicensing()</code>
    /// to see if the server supports floalting licensing.
    /// </summary>
    /// <param name="bFixed">Specifies whether or not this user should be bound to a limited access license</param>
    /// <seealso cref="Server.getSupportedFeatures"> 
    /// </seealso>
    /// <seealso cref="SupportedFeatures.supportsConcurrentLicensing">
    /// </seealso>
    /// <exception cref="InvalidArgException">If the protocol does not support tihs</exception>

    public void setHasFixedLicense(bool bFixed)
    {
      // Only the switch to a limited-access license needs server support. The check throws before
      // the pending data is touched, so a refused call leaves the account unchanged.
      if (!bFixed)
        m_server.getSupportedFeatures().verifyHasConcurrentLicensing();
      getNewData().setHasFixedLicense(bFixed);
    }

    /// <summary>
    /// Get the start time corresponding to the first access time block for the specified day
    /// as an minutes past midnight value
    /// </summary>
    /// <param name="dayOfWeek">Day of the week value</param>
    /// <returns> Time corresponding to start of first access time block</returns>

    public int getAccessStartTime1(int dayOfWeek)
    {
      return getData().getAccessStartTime1(dayOfWeek);
    }

    /// <summary>
    /// Get the start time corresponding to the second access time block for the specified day
    /// as an minutes past midnight value
    /// </summary>
    /// <param name="dayOfWeek">Day of the week value</param>
    /// <returns> Time corresponding to start of second access time block</returns>

    public int getAccessStartTime2(int dayOfWeek)
    {
      return getData().getAccessStartTime2(dayOfWeek);
    }

    /// <summary>
    /// Get the end time corresponding to the first access time block for the specified day
    /// as an minutes past midnight value
    /// </summary>
    /// <param name="dayOfWeek">Day of the week value</param>
    /// <returns> Time corresponding to end of first access time block</returns>

    public int getAccessEndTime1(int dayOfWeek)
    {
      return getData().getAccessEndTime1(dayOfWeek);
    }

    /// <summary>
    /// Get the end time corresponding to the second access time block for the specified day
    /// as an minutes past midnight value
    /// </summary>
    /// <param name="dayOfWeek">Day of the week value</param>
    /// <returns> Time corresponding to end of second access time block</returns>

    public int getAccessEndTime2(int dayOfWeek)
    {
      return getData().getAccessEndTime2(dayOfWeek);
    }

    /// <summary>
    /// Set the access times for the specified day as an minutes past midnight value
    /// </summary>
    /// <param name="dayOfWeek">Day of the week value</param>
    /// <param name="start1">Time corresponding to start of first access time block</param>
    /// <param name="end1">Time corresponding to end of first access time block</param>
    /// <param name="start2">Time corresponding to start of second access time block</param>
    /// <param name="end2">Time corresponding to end of second access time block</param>

    public void setAccessTimes(int dayOfWeek, int start1, int end1, int start2, int end2)
    {
      getNewData().setAccessTimes(dayOfWeek, start1, end1, start2, end2);
    }

    /// <summary>
    /// Test whether or not this is a new <code>UserAccount</code> that only exists on the client
    /// </summary>
    /// <returns> true if the <code>UserAccount</code> is new and has not yet been added to the repository</returns>

    public bool isNew()
    {
      return getData().isNew();
    }

    /// <summary>
    /// Get the name of the <code>UserAccount</code>
    /// </summary>
    /// <returns> Actual name of the user</returns>

    public override string ToString()
    {
      return getName();
    }

    /// <summary>
    /// @hidden
    /// </summary>
    internal void fixGroupList(java.util.Hashtable groups)
    {
      bool bIDRenewNeeded = false;
      m_groupList = new java.util.Vector();
      foreach (int id in getData().getGroupIDs())
      {
        // The Hashtable keys are java.lang.Integer objects, so the int must be boxed to the same
        // type for get() to match.
        GroupAccount account = (GroupAccount) groups.get(new java.lang.Integer(id));
        if (account != null)
        {
          m_groupList.addElement(account);
          account.addUserAccount(this);
        }
        else
          bIDRenewNeeded = true;
      }
      // Rewriting only when an ID was missing avoids creating a pending copy, which would start
      // change tracking for an otherwise unchanged account.
      if (bIDRenewNeeded)
        resyncGroupIDs();
    }

    /// <summary>
    /// Makes the stored group ID array mirror m_groupList in the same order. It always writes to
    /// the pending copy, so afterwards the account takes the field-comparison path in isDirty().
    /// </summary>
    internal void resyncGroupIDs()
    {
      int[] userIDs;
      int i;
      int size = m_groupList.size();

      userIDs = new int[size];
      for (i = 0; i < m_groupList.size(); i++)
        userIDs[i] = ((GroupAccount) m_groupList.elementAt(i)).getID();
      getNewData().setGroupIDs(userIDs);
    }

    /// <summary>
    /// Add the specified group account to this user account
    /// </summary>
    /// <param name="groupAccount">The group account to add to this user</param>
    /// <throws>  ArgException </throws>

    public void addToGroupAccount(GroupAccount groupAccount)
    {
      // nullArgument is expected to throw. The checks below assume a non-null group.
      if (groupAccount == null)
        com.quavavio.util.Assert.nullArgument("GroupAccount");
      // Groups are compared by reference to the server object, so a group loaded through a
      // different Server instance is refused even if it names the same server.
      if (m_server != groupAccount.getServer())
        throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.USER_AND_GROUP_NOT_SAME_SERVER));
      int id = groupAccount.getID();
      // An ID of -1 marks a group that has not been added to the repository yet. Such a group has
      // no ID that can be stored in this user's list.
      if (id == -1)
        throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.GROUP_IS_NEW));
      // Adding a group that is already present does nothing. The test reads the current data,
      // which includes pending edits, so adding the same group twice before saving still adds it
      // only once.
      if (!getData().hasGroup(id))
      {
        // The local list, the group's back-reference and the stored ID list are updated together
        // so the three stay consistent.
        m_groupList.addElement(groupAccount);
        groupAccount.addUserAccount(this);
        getNewData().addGroupID(id);
      }
    }

    /// <summary>
    /// Remove the specified group account from this user account
    /// </summary>
    /// <param name="groupAccount">The group account object to remove from this user</param>
    /// <throws>  ArgException </throws>

    public void removeFromGroupAccount(GroupAccount groupAccount)
    {
      if (groupAccount == null)
        com.quavavio.util.Assert.nullArgument("GroupAccount");
      if (m_server != groupAccount.getServer())
        throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.USER_AND_GROUP_NOT_SAME_SERVER));
      int id = groupAccount.getID();
      if (id == -1)
        throw new java.lang.IllegalArgumentException(Res.getString(ResIDs.GROUP_IS_NEW));
      // Removing a group the user does not hold does nothing.
      if (getData().hasGroup(id))
      {
        // Builds a new list rather than removing in place. Every entry with the matching ID is
        // dropped and loses its back-reference to this user.
        Vector newList = new Vector();
        int size = m_groupList.size();
        for (int i = 0; i < size; ++i)
        {
          GroupAccount group = (GroupAccount) m_groupList.elementAt(i);
          if (group.getID() != id)
            newList.addElement(group);
          else
            group.removeUserAccount(this);
        }
        m_groupList = newList;
        // Resyncing from the rebuilt list keeps the stored IDs in step with m_groupList.
        resyncGroupIDs();
      }
    }

    /// <summary>
    /// Get a list of all <code>GroupAccount</code> objects to which this user belongs
    /// </summary>
    /// <returns> List of <code>GroupAccount</code> objects</returns>

    public GroupAccount[] getGroupAccounts()
    {
      int size = m_groupList.size();
      GroupAccount[] accounts = new GroupAccount[size];
      // Returns a fresh array, so callers can change it without affecting this account's
      // membership.
      m_groupList.copyInto(accounts);
      return accounts;
    }

    /// <summary>
    /// @hidden
    /// </summary>
    internal string debugDump()
    {
      // Uses the Java runtime's line separator so the dump matches the lines written by the data
      // object's own dump.
      string lnsep = java.lang.System.getProperty("line.separator");
      StringBuffer dbg = new StringBuffer(150);
      dbg.append(getData().debugDump());

      GroupAccount[] groups = getGroupAccounts();
      dbg.append("Groups: " + groups.Length + lnsep);
      for (int i = 0; i < groups.Length; i++)
        dbg.append("  " + groups[i].getName() + lnsep);

      return dbg.ToString();
    }

    internal void readUserInfo(Command store)
    {
      getData().readUserInfo(store);
    }

    internal void writeUserInfo(Command store)
    {
      getData().writeUserInfo(store);
    }

    /// <summary>
    /// Update the repository after making changes to this UserAccount.
    /// </summary>

    public void update()
    {
      // With nothing to save, any pending copy is thrown away. No command is sent.
      if (!isDirty())
      {
        if (m_newData != null)
          m_newData = null;
        return ;
      }

      if (isNew())
      {
        // For accounts validated by a directory service, the password is cleared before the add
        // command serializes this account, so no local password is sent.
        if (getValidateThroughDirectoryService())
          getData().markPasswordClear();
        // The add command is expected to give this account its server ID. The group fix-up below
        // relies on that ID.
        CmdAddUser cmd = new CmdAddUser(m_server, this);
        cmd.execute();

        // Fix up all the groups that have this user in their ID list
        java.util.Enumeration enum_Renamed = m_groupList.elements();
        while (enum_Renamed.hasMoreElements())
        {
          GroupAccount account = (GroupAccount) enum_Renamed.nextElement();
          // Until the add succeeds, groups hold this user under the placeholder ID -1. That entry
          // is swapped for the now-identified account.
          account.removeUserAccountByID(-1);
          account.addUserAccount(this);
        }
      }
      else
      {
        CmdModifySpecificUser cmd = new CmdModifySpecificUser(m_server, this);
        cmd.execute();
      }
      // Clearing the password after either command stops a saved password from keeping the account
      // dirty. It also keeps the password out of the cached copy.
      getData().markPasswordClear();
      // Publishing the edited data as the cached object makes other references see the saved
      // values, and then the pending copy is dropped.
      setCachedObject(getData());
      m_newData = null;
    }

    /// <summary>
    /// Remove the user account from the StarTeam database.
    /// <p>
    /// This will remove the user from all groups to which he belongs, remove all visibility for
    /// projects that were exclusively available through the user or through multiple groups including the user,
    /// and remove all permissions for the user from all views.
    /// </summary>

    public void remove()
    {
      // Only accounts that exist on the server can be removed. A new account throws instead of
      // being silently discarded.
      if (!isNew())
      {
        CmdRemoveUser cmd = new CmdRemoveUser(m_server, getID());
        cmd.execute();

        // Remove all group memberships from the local object so the
        // server and client are consistent
        while (m_groupList.size() > 0)
          removeFromGroupAccount((GroupAccount) m_groupList.elementAt(0));
      }
      else
        throw new java.lang.IllegalStateException(Res.getString(ResIDs.USER_IS_NEW));
    }

    /// <summary>
    /// Perform the unlock administrative command
    /// <p>
    /// The unlock administrative command unlocks any accounts that may have been locked due
    /// to bad login attempts.
    /// </summary>

    public void unlock()
    {
      if (!isNew())
      {
        // The numeric admin operation codes 1, 2, 3, 4 and 11 are sent to the server as-is by
        // CmdUserAdminOp. Each admin action below uses its own code and throws for an account not
        // yet added.
        int ADMIN_OP_UNLOCK = 1;
        CmdUserAdminOp cmd = new CmdUserAdminOp(m_server, getID(), ADMIN_OP_UNLOCK);
        cmd.execute();
      }
      else
        throw new java.lang.IllegalStateException(Res.getString(ResIDs.USER_IS_NEW));
    }

    /// <summary>
    /// Perform the reactivate administrative command
    /// <p>
    /// The reactivate administrative command unlocks and reactivates any account
    /// that may have previously been suspended.
    /// </summary>

    public void reactivate()
    {
      if (!isNew())
      {
        int ADMIN_OP_REACTIVATE = 2;
        CmdUserAdminOp cmd = new CmdUserAdminOp(m_server, getID(), ADMIN_OP_REACTIVATE);
        cmd.execute();
      }
      else
        throw new java.lang.IllegalStateException(Res.getString(ResIDs.USER_IS_NEW));
    }

    /// <summary>
    /// Perform the suspend administrative command
    /// <p>
    /// The suspend administrative command turns off this user's access to any project
    /// until the suspension is removed by using the reactivate command.
    /// </summary>

    public void suspend()
    {
      if (!isNew())
      {
        int ADMIN_OP_SUSPEND = 3;
        CmdUserAdminOp cmd = new CmdUserAdminOp(m_server, getID(), ADMIN_OP_SUSPEND);
        cmd.execute();
      }
      else
        throw new java.lang.IllegalStateException(Res.getString(ResIDs.USER_IS_NEW));
    }

    /// <summary>
    /// Perform the force password change administrative command
    /// <p>
    /// The force password change administrative command sets a server flag seen by the client.
    /// It causes the client to query the for the user to change his password the next time
    /// this user logs onto the server.
    /// </summary>

    public void forcePasswordChange()
    {
      if (!isNew())
      {
        int ADMIN_OP_FORCE_PASSWORD = 4;
        CmdUserAdminOp cmd = new CmdUserAdminOp(m_server, getID(), ADMIN_OP_FORCE_PASSWORD);
        cmd.execute();
      }
      else
        throw new java.lang.IllegalStateException(Res.getString(ResIDs.USER_IS_NEW));
    }

    /// <summary>
    /// Forcefully log the user off the server.
    /// </summary>

    public void forceLogoff()
    {
      if (!isNew())
      {
        int ADMIN_OP_FORCE_LOGOFF = 11;
        CmdUserAdminOp cmd = new CmdUserAdminOp(m_server, getID(), ADMIN_OP_FORCE_LOGOFF);
        cmd.execute();
      }
      else
        throw new java.lang.IllegalStateException(Res.getString(ResIDs.USER_IS_NEW));
    }

    /// <summary>
    /// @hidden
    /// </summary>
    bool isEqualTo(UserAccount account, int scope)
    {
      if (account == null)
        return false;
      if ((scope & 1) != 0)
      {
        if (!getData().isEqualTo(account.getData()))
          return false;
      }
      if ((scope & 2) != 0)
      {
        GroupAccount[] groups = getGroupAccounts();
        GroupAccount[] otherGroups = account.getGroupAccounts();
        if (groups.Length != otherGroups.Length)
          return false;
        // Groups are compared position by position by ID, so the same groups in a different order
        // count as unequal.
        for (int i = 0; i < groups.Length; i++)
        {
          if (groups[i].getID() != otherGroups[i].getID())
            return false;
        }
      }
      return true;
    }

    /// <summary>
    /// The public comparison covers the account data only, not group membership.
    /// </summary>
    public bool isEqualTo(UserAccount account)
    {
      return isEqualTo(account, 1);
    }
  }
}
