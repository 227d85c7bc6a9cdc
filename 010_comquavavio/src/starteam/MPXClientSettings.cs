using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using StringBuffer = java.lang.StringBuffer;

namespace com.quavavio.starteam
{
    /// <summary>
    /// MPXClientSettings provides higher level access to MPX settings in the StarTeam.xml file. These include StarTeam server names and the associated profile display names.
    /// </summary>
internal class MPXClientSettings : MPXClientSettingsParser
{
    /// <summary>
    /// The line separator written to the settings file
    /// </summary>
    [JavaFlags(0x1a)]
    private static string EOL = "\r\n";

    [JavaFlags(0x1a)]
    private static string XML_HEADER;

    [JavaFlags(0x18)]

    /// <summary>
    ///  A String constant representing the root XML element type for all StarTeam elements
    /// </summary>
    internal static string ELT_ROOT = "StarTeam";

    [JavaFlags(0x18)]
    /// <summary>
    ///  A String constant representing the root XML element type for all StarTeam MPX Client elements
    /// </summary>
    internal static string ELT_MPXROOT = "StarTeamMPXClient";
    [JavaFlags(0x18)]
    /// <summary>
    ///  A String constant representing the root XML element type containing a list of server profiles
    /// </summary>
    internal static string ELT_PROFILE_LIST = "ServerProfiles";
    [JavaFlags(0x18)]
    /// <summary>
    ///  A String constant representing a server profile list entry XML element type
    /// </summary>
    internal static string ELT_PROFILE = "ServerProfile";
    [JavaFlags(0x18)]
    /// <summary>
    ///  A String constant representing a server profile entry server name XML element type
    /// </summary>
    internal static string ELT_SERVER_NAME = "ServerDescription";
    [JavaFlags(0x18)]
    /// <summary>
    ///  A String constant representing a server profile entry profile name XML element type
    /// </summary>
    internal static string ELT_PROFILE_NAME = "MPXProfileName";
    [JavaFlags(0x18)]
    /// <summary>
    ///  A String constant representing the root XML element type for all StarTeam old MPX Client elements
    /// </summary>
    internal static string ELT_MPXROOT_OLD = StarTeamConstants.StarTeamXML.ELT_MPX_CLIENT_OLD;

    /// <summary>
    /// Vector of MPXProfileInfo's
    /// </summary>
    [JavaFlags(0)]
    internal java.util.Vector m_profiles;

    /// <summary>
    /// java.io.File from which the settings were loaded and to which they should be saved if saveTo() is not called.
    /// </summary>
    [JavaFlags(0)]
    internal java.io.File m_myFile;

    /**
     * Create MPXClientSettings.
     */
    public MPXClientSettings()
    {
        InitInstanceFields();
    }

    /// <summary>
    /// loads profile names and StarTeam server names from the StarTeam.xml file
    /// located by ConfigFiles.getStarTeamXML().
    /// </summary>
    /// <exception>
    /// java.io.IOException
    /// </exception>
    public virtual void load()
    {
        java.io.File theFile = ConfigFiles.getStarTeamXML();
        loadFrom(theFile);
    }

    /// <summary>
    /// loads profile names and StarTeam server names from the XML file located at &lt;b&gt;file&lt;/b&gt;.
    /// </summary>
    /// <param name="file"> of file containing the session profile data. </param>
    /// <exception>
    /// java.io.IOException
    /// </exception>
    public virtual void loadFrom(java.io.File file)
    {
        // A missing file is not an error: the list stays as it was and the file is still
        // remembered as the save target.
        if (file.exists())
        {
            parse(file);
        }
        m_myFile = file;
    }

    /// <summary>
    /// Adds a profile entry read from the settings file to the list of profiles.
    /// A key of the form host:endpoint is split into host and endpoint;
    /// any other key is taken as a server description.
    /// </summary>
    /// <param name="strKey"> the server key of the entry. </param>
    /// <param name="strProfileName"> the profile name of the entry. </param>
    [JavaFlags(4)]
    protected internal override void loadProfile(string strKey, string strProfileName)
    {
        MPXProfileInfo mpxProfInfo = null;

        // The last colon splits the key, so a host that itself contains colons keeps them and only
        // the text after the final colon becomes the endpoint; for example "srv:a:49201" gives
        // host "srv:a" and endpoint "49201".
        int pos = strKey.LastIndexOf(':');
        if (pos >= 0)
        {
            // this is the new file format.
            String host = strKey.Substring(0, (pos) - (0));
            String endpoint = strKey.Substring(pos + 1, (strKey.Length) - (pos + 1));
            mpxProfInfo = new MPXProfileInfo(host, endpoint);
        }
        else
        {
            String serverDescription = strKey;
            mpxProfInfo = new MPXProfileInfo(serverDescription);
        }

        mpxProfInfo.setProfileName(strProfileName);
        // Entries are appended without checking for an existing match, so a file listing the same
        // key twice yields two entries and lookups return the first.
        m_profiles.addElement(mpxProfInfo);
    }

    /// <summary>
    /// Returns the profile info for the specified server, or null if no such profile exists.
    /// </summary>
    /// <param name="host"> name of host. </param>
    /// <param name="endpoint">
    /// endpoint of network connection. </param>
    /// <returns> profile info for specified server, or null if no entry exists. </returns>
    [JavaFlags(4)]
    protected internal virtual MPXProfileInfo getProfile(string host, string endpoint)
    {
        // Both parts must be non-null; otherwise no lookup is made and null is returned.
        if (host != null && endpoint != null)
        {
            java.util.Enumeration enumProfiles = m_profiles.elements();
            while (enumProfiles.hasMoreElements())
            {
                MPXProfileInfo mpxProfInfo = (MPXProfileInfo)enumProfiles.nextElement();
                if (host.Equals(mpxProfInfo.getHost()) && endpoint.Equals(mpxProfInfo.getEndpoint()))
                {
                    return mpxProfInfo;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the profile info for the specified server, or null if no such profile exists.
    /// <br>This exists for compatability.  Use the other one.</br>
    /// </summary>
    /// <param name="serverDescription"> </param>
    /// <returns> </returns>
    [JavaFlags(4)]
    protected internal virtual MPXProfileInfo getProfile(string serverDescription)
    {
        if (serverDescription != null)
        {
            java.util.Enumeration enumProfiles = m_profiles.elements();
            while (enumProfiles.hasMoreElements())
            {
                MPXProfileInfo mpxProfInfo = (MPXProfileInfo)enumProfiles.nextElement();
                if (serverDescription.Equals(mpxProfInfo.getServerDescription()))
                {
                    return mpxProfInfo;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the profile info for the specified server, or null if no such profile exists.
    /// </summary>
    /// <param name="serverInfo"> </param>
    /// <returns> </returns>
    [JavaFlags(4)]
    protected internal virtual MPXProfileInfo getProfile(ServerInfo serverInfo)
    {
        if (serverInfo != null)
        {
            // Host and endpoint are tried first, and the server description is used only when that
            // match fails.
            MPXProfileInfo mpxProfInfo = getProfile(serverInfo.getHost(), serverInfo.getEndpoint());
            if (mpxProfInfo == null)
            {
                mpxProfInfo = getProfile(serverInfo.getDescription());
            }
            return mpxProfInfo;
        }
        return null;
    }

    /// <summary>
    /// Returns the session profile name associated with the given server, identified by host/port, or "" if not available.
    /// </summary>
    /// <returns> the session profile name associated with the given
    /// host/port, or empty string (""). </returns>
    public virtual string getProfileName(ServerInfo serverInfo)
    {
        if (serverInfo != null)
        {
            MPXProfileInfo mpxProfInfo = getProfile(serverInfo.getHost(), serverInfo.getEndpoint());
            if (mpxProfInfo == null)
            {
                mpxProfInfo = getProfile(serverInfo.getDescription());
            }
            if (mpxProfInfo != null)
            {
                return mpxProfInfo.getProfileName();
            }
        }

        // Returns an empty string, never null, when the server is null or has no stored profile.
        return "";
    }

    /// <summary>
    /// Set session profile name for host/port combination.
    /// </summary>
    /// <param name="host"> </param>
    /// <param name="endpoint"> </param>
    /// <param name="strProfileName"> </param>
    [JavaFlags(4)]
    protected internal virtual void setProfileName(string host, string endpoint, string strProfileName)
    {
        if (host != null && endpoint != null)
        {
            MPXProfileInfo mpxProfInfo = getProfile(host, endpoint);
            if (mpxProfInfo == null)
            {
                mpxProfInfo = new MPXProfileInfo(host, endpoint);
                m_profiles.addElement(mpxProfInfo);
            }
            mpxProfInfo.setProfileName(strProfileName);
        }
    }

    /// <summary>
    /// Set session profile name for serverDescription.
    /// </summary>
    /// <param name="serverDescription"> </param>
    /// <param name="strProfileName"> </param>
    [JavaFlags(4)]
    protected internal virtual void setProfileName(string serverDescription, string strProfileName)
    {
        if (serverDescription != null)
        {
            MPXProfileInfo mpxProfInfo = getProfile(serverDescription);
            if (mpxProfInfo == null)
            {
                mpxProfInfo = new MPXProfileInfo(serverDescription);
                m_profiles.addElement(mpxProfInfo);
            }
            mpxProfInfo.setProfileName(strProfileName);
        }
    }

    /// <summary>
    /// Set session profile name for serverInfo in both host/port and serverDescription.
    /// </summary>
    /// <param name="serverInfo"> </param>
    /// <param name="strProfileName"> </param>
    public virtual void setProfileName(ServerInfo serverInfo, string strProfileName)
    {
        if (serverInfo != null)
        {
            // The host and endpoint entry is created if it is absent, but an entry keyed by
            // description is only updated, never created.
            MPXProfileInfo mpxProfInfo = getProfile(serverInfo.getHost(), serverInfo.getEndpoint());
            if (mpxProfInfo == null)
            {
                mpxProfInfo = new MPXProfileInfo(serverInfo.getHost(), serverInfo.getEndpoint());
                m_profiles.addElement(mpxProfInfo);
            }
            mpxProfInfo.setProfileName(strProfileName);

            mpxProfInfo = getProfile(serverInfo.getDescription());
            if (mpxProfInfo != null)
            {
                mpxProfInfo.setProfileName(strProfileName);
            }
        }
    }

    /// <summary>
    /// Remove profile.
    /// </summary>
    /// <param name="host"> </param>
    /// <param name="endpoint"> </param>
    [JavaFlags(4)]
    protected internal virtual void removeProfile(string host, string endpoint)
    {
        if (host != null && endpoint != null)
        {
            MPXProfileInfo mpxProfInfo = getProfile(host, endpoint);
            if (mpxProfInfo != null)
            {
                m_profiles.removeElement(mpxProfInfo);
            }
        }
    }

    /// <summary>
    /// Remove profile.
    /// </summary>
    /// <param name="serverDescription"> </param>
    [JavaFlags(4)]
    protected internal virtual void removeProfile(string serverDescription)
    {
        if (serverDescription != null)
        {
            MPXProfileInfo mpxProfInfo = getProfile(serverDescription);
            if (mpxProfInfo != null)
            {
                m_profiles.removeElement(mpxProfInfo);
            }
        }
    }

    /// <summary>
    /// Remove profile.
    /// </summary>
    /// <param name="serverInfo"> </param>
    public virtual void removeProfile(ServerInfo serverInfo)
    {
        if (serverInfo != null)
        {
            // Both forms of entry are removed, so no stale description entry is left behind to
            // match later.
            removeProfile(serverInfo.getHost(), serverInfo.getEndpoint());
            removeProfile(serverInfo.getDescription());
        }
    }

    /// <summary>
    /// Saves profile names and StarTeam server names to the file the settings were loaded from,
    /// or to the default StarTeam.xml location if no file is associated.
    /// </summary>
    /// <exception>
    /// java.io.IOException
    /// </exception>
    public virtual void save()
    {
        java.io.File theFile = m_myFile;
        // With no file remembered from a load or earlier save, the default settings file is used.
        if (m_myFile == null)
        {
            theFile = ConfigFiles.getStarTeamXML();
        }
        saveTo(theFile);
    }

    /// <summary>
    /// Saves profile names and StarTeam server names to XML file.
    /// </summary>
    /// <param name="file"> the file to save. </param>
    /// <exception>
    /// java.io.IOException
    /// </exception>
    public virtual void saveTo(java.io.File file)
    {
        java.io.BufferedWriter w = null;
        try
        {
            // The writer opens the file for overwrite, so any content outside this structure is
            // lost.
            w = new java.io.BufferedWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream(file), "UTF8"));

            w.write(new StringBuffer().append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>").append(MPXClientSettings.EOL).ToString());

            // Wrap the whole thing in an extra element to enable sharing the file with other software.
            w.write(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("<").append(ELT_ROOT).ToString()).append(">").ToString()).append(MPXClientSettings.EOL).ToString());
            w.write(new StringBuffer()
                .append(new StringBuffer().append(new StringBuffer().append("    <").append(ELT_MPXROOT).ToString())
                    .append(">")
                    .ToString())
                .append(MPXClientSettings.EOL)
                .ToString());

            w.write(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("        <").append(ELT_PROFILE_LIST).ToString()).append(">").ToString()).append(MPXClientSettings.EOL).ToString());

            java.util.Enumeration enumProfiles = m_profiles.elements();
            while (enumProfiles.hasMoreElements())
            {
                MPXProfileInfo mpxProfInfo = (MPXProfileInfo)enumProfiles.nextElement();
                w.write(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("            <").append(ELT_PROFILE).ToString()).append(">").ToString()).append(MPXClientSettings.EOL).ToString());

                String serverDescription = mpxProfInfo.getServerDescription();
                // Entries that are not obsolete are always written as host:endpoint, which
                // loadProfile splits back apart; obsolete entries keep their description.
                if (!mpxProfInfo.isObsolete())
                {
                    serverDescription = new StringBuffer().append(new StringBuffer().append(mpxProfInfo.getHost()).append(":").ToString()).append(mpxProfInfo.getEndpoint()).ToString();
                }

                w.write(new StringBuffer().append(new StringBuffer().append("                <").append(ELT_SERVER_NAME).ToString()).append(">").ToString());
                // Values are escaped so that characters such as '<' and '&' in names keep the XML
                // well formed.
                w.write(com.quavavio.util.XMLUtils.escape(serverDescription));
                w.write(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("                </").append(ELT_SERVER_NAME).ToString()).append(">").ToString()).append(MPXClientSettings.EOL).ToString());

                w.write(new StringBuffer().append(new StringBuffer().append("                <").append(ELT_PROFILE_NAME).ToString()).append(">").ToString());
                w.write(com.quavavio.util.XMLUtils.escape(mpxProfInfo.getProfileName()));
                w.write(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("                </").append(ELT_PROFILE_NAME).ToString()).append(">").ToString()).append(MPXClientSettings.EOL).ToString());

                w.write(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("            </").append(ELT_PROFILE).ToString()).append(">").ToString()).append(MPXClientSettings.EOL).ToString());
            }
            w.write(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("        </").append(ELT_PROFILE_LIST).ToString()).append(">").ToString()).append(MPXClientSettings.EOL).ToString());

            w.write(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("    </").append(ELT_MPXROOT).ToString()).append(">").ToString()).append(MPXClientSettings.EOL).ToString());
            w.write(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("</").append(ELT_ROOT).ToString()).append(">").ToString()).append(MPXClientSettings.EOL).ToString());
        }
        finally
        {
            // The writer is closed even when a write throws; the file is then remembered only
            // after a complete write.
            if (w != null)
            {
                w.close();
            }
        }
        // keep the file associated
        m_myFile = file;

    }

    [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
private void InitInstanceFields()
{
	m_profiles = new java.util.Vector();
    m_myFile = null;
}

}

}
