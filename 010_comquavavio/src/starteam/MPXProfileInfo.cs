namespace com.quavavio.starteam
{
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

/// <summary>
/// Class MPXProfileInfo.
/// </summary>
[JavaFlags(32)] 
internal class MPXProfileInfo
{
	private String m_host;
	private String m_endpoint;
	private String m_serverDescription;
	private String m_profileName;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="MPXProfileInfo"/> class.
	/// </summary>
	/// <param name="host">Host name or IP address.</param>
	/// <param name="endpoint">Server endpoint.</param>
	public MPXProfileInfo(String host, String endpoint)
	{
		initFields();
		m_host = host;
		m_endpoint = endpoint;
	}
	
	/// <summary>
	/// Initializes a new instance of the <see cref="MPXProfileInfo"/> class.
	/// </summary>
	/// <param name="serverDescription">Server description.</param>
	public MPXProfileInfo(String serverDescription)
	{
		initFields();
		m_serverDescription = serverDescription;
	}
	
	/// <summary>
	/// Initializes a new instance of the <see cref="MPXProfileInfo"/> class.
	/// </summary>
	/// <param name="server">Server object.</param>
	public MPXProfileInfo(ServerInfo server)
	{
		initFields();
		m_host = server.getHost();
		m_endpoint = server.getEndpoint();
		m_serverDescription = server.getDescription();
	}
	
	/// <summary>
	/// Gets the host.
	/// </summary>
	public virtual String getHost()
	{
		return m_host;
	}
	
	/// <summary>
	/// Gets the endpoint.
	/// </summary>
	public virtual String getEndpoint()
	{
		return m_endpoint;
	}
	
	/// <summary>
	/// Gets the server description.
	/// </summary>
	public virtual String getServerDescription()
	{
		return m_serverDescription;
	}
	
	/// <summary>
	/// Gets the name of the profile.
	/// </summary>
	public virtual String getProfileName()
	{
		return m_profileName;
	}
	
	/// <summary>
	/// Sets the name of the profile.
	/// </summary>
	/// <param name="strProfileName">Name of the profile.</param>
	public virtual void setProfileName(String strProfileName)
	{
		// A null name is stored as "", so getProfileName never returns null.
		if (strProfileName == null)
		{
			strProfileName = "";
		}
		m_profileName = strProfileName;
	}
	
	/// <summary>
	/// Determines whether this instance is obsolete.
	/// </summary>
	/// <returns>
	/// 	<c>true</c> if this instance is obsolete; otherwise, <c>false</c>.
	/// </returns>
	public virtual bool isObsolete()
	{
		// Only the description constructor leaves host and endpoint null. Such a profile counts as
		// obsolete.
		if (getHost() == null || getEndpoint() == null)
		{
			return true;
		}
		return false;
	}
	
	[EditorBrowsable(EditorBrowsableState.Advanced), JavaFlags(32770)] 
	private void  initFields()
	{
		m_host = null;
		m_endpoint = null;
		m_serverDescription = null;
		// The profile name starts as "" rather than null.
		m_profileName = "";
	}
	
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)] 
	protected internal virtual Object MemberwiseClone()
	{
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
	
	[JavaFlags(32769)] 
	public  override String ToString()
	{
		return ObjectImpl.jloToString(this);
	}
}
}
