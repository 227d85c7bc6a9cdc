using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using java.io;
using java.lang;
using java.net;
using java.util;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam
{
	/// 
	/// <summary>Class represents a StarTeam URL. The URL must follow the format:</summary>
	/// 
	/// <remarks> 
	/// starteam[s]://username:password@host:port/project/viewname/folder/subfolderetc
	/// 
	/// -- containing atleast
	/// 
	/// starteam[s]://host:port/project/viewname/folder/subfolderetc
	/// 
	/// From a StarTeam "URL" you can extract the user name, password, host/port,
	/// project name, starteam view name, and the folder structure to a desired folder.
	/// 
	/// </remarks>
	[JavaFlags(0)]
	public class StarTeamURL
	{
		/// 
		/// <summary>The delimiter used to separate user information from host name</summary>
		/// 
		private const char HOST_DELIM = '@';

		/// 
		/// <summary>The delimiter used to separate hostname from port</summary>
		/// 
		private const char PORT_DELIM = ':';

		/// 
		/// <summary>The delimiter used to separate username from password</summary>
		/// 
		private const char PASSWORD_DELIM = ':';

		/// 
		/// <summary>Platform specific slash character</summary>
		/// 
		private const char FORWARD_SLASH = '/';

		/// 
		/// <summary>Platform specific slash character</summary>
		/// 
		private const char BACK_SLASH = '\\';

		/// 
		/// <summary>Protocol value for MPX connections</summary>
		/// 
		private const int MPX_PROTOCOL = 6;

		/// 
		/// <summary>Protocol value for XML connections</summary>
		/// 
		private const int XML_PROTOCOL = 7;

		/// 
		/// <summary>Starteam URL prefix</summary>
		/// 
		[JavaFlags(26)]
		private static string URL_PREFIX = "starteam:";

		/// 
		/// <summary>Empty string</summary>
		/// 
		[JavaFlags(26)]
		private static string EMPTY_STRING = "";

		/// 
		/// <summary>URL that was specified</summary>
		/// 
		private string m_Source;

		/// 
		/// <summary>User name</summary>
		/// 
		private string m_UserName;

		/// 
		/// <summary>StarTeam password</summary>
		/// 
		private string m_Password;

		/// 
		/// <summary>Host name</summary>
		/// 
		private string m_HostName;

		/// 
		/// <summary>Port used to establish starTeam connection</summary>
		/// 
		private string m_Port;

		/// 
		/// <summary>Protocol to use to connect to starTeam</summary>
		/// 
		private int m_Protocol;

		/// 
		/// <summary>starTeam project that is being connected to</summary>
		/// 
		private string m_ProjectName;

		/// 
		/// <summary>view path</summary>
		/// 
		private string m_Path;

		/// 
		/// <summary> Constructor </summary>
		/// <param name="">url
		/// 
		/// 
		/// </param>
		public StarTeamURL(string url)
		{
			StarTeamURL _this = this;
			// initFields sets every field to its default before parse runs. parse resets them again
			// through reset.
			_this.initFields();
			m_Source = url;
			_this.parse(url);
		}

		/// 
		/// <summary>Get URL used to initialize this URL instance</summary>
		/// 
		public virtual string getSource()
		{
			return m_Source;
		}

		/// 
		/// <summary>Get StarTeam user</summary>
		/// 
		/// <returns> user name 
		/// </returns>
		public virtual string getUserName()
		{
			return m_UserName;
		}

		/// 
		/// <summary>Get user's password</summary>
		/// 
		/// <returns> password
		/// </returns>
		public virtual string getPassword()
		{
			return m_Password;
		}

		/// 
		/// <summary>Get hostname</summary>
		/// 
		/// <returns> server (host name)
		/// </returns>
		public virtual string getHostName()
		{
			return m_HostName;
		}

		/// 
		/// <summary>Get port number</summary>
		/// 
		/// <returns> port number
		/// </returns>
		public virtual string getPort()
		{
			return m_Port;
		}

		/// 
		/// <summary>Get protocol to use, XML or MPX</summary>
		/// 
		/// <returns> protocol value
		/// </returns>
		public virtual int getProtocol()
		{
			return m_Protocol;
		}

		/// 
		/// <summary>Get StarTeam project name</summary>
		/// 
		/// <returns> project name
		/// </returns>
		public virtual string getProjectName()
		{
			return m_ProjectName;
		}

		/// 
		/// <summary>Get path fragment on server</summary>
		/// 
		/// <returns> path
		/// </returns>
		public virtual string getPath()
		{
			return m_Path;
		}

		/// 
		/// <summary>Splits the path of the starTeam URL into the different directories
		/// found in it</summary>
		/// 
		/// <returns> a StringTokenizer over the directories
		/// </returns>
		public virtual StringTokenizer getFolders()
		{
			// A null path becomes an empty tokenizer, so callers see no tokens instead of a null.
			string p = m_Path == null ? EMPTY_STRING : m_Path;
			// \ or / will be valid file separator
			return new StringTokenizer(p, new StringBuffer().append(new StringBuffer().append(EMPTY_STRING).append(FORWARD_SLASH).ToString()).append(BACK_SLASH).ToString());
		}

		/// 
		/// <summary> Simple helper that sets the protocol to XML if the scheme is "xml",
		/// to MPX otherwise</summary>
		/// 
		private void setProtocol(string sProtocol)
		{
			// The scheme compare is case-sensitive. Only "xml" selects XML, and "XML", "mpx" or ""
			// all select MPX.
			if (StringImpl.equals(sProtocol, "xml"))
			{
				m_Protocol = XML_PROTOCOL;
			}
			else
			{
				// default
				m_Protocol = MPX_PROTOCOL;
			}
		}

		/// 
		/// <summary> Parse starTeam URL
		/// 
		/// </summary>
		/// <param name="url">url to parse
		/// 
		/// </param>
		[JavaFlags(18)]
		private void parse(string url)
		{
			StarTeamURL _this = this;
			// first reset all fields in this object
			_this.reset();

			// process a starTeam URL gracefully with/without schemes
			if (StringImpl.regionMatches(url, /*ignoreCase:*/true, 0, URL_PREFIX, 0, StringImpl.length(URL_PREFIX)))
			{
				
				// strip off the "starteam[xml|mpx]://"
				if (StringImpl.length(url) > StringImpl.length(URL_PREFIX))
				{
					// get everything after starteam:
					string afterPrefix = StringImpl.substring(url, StringImpl.length(URL_PREFIX));
					// Worked example: in "starteam:xml//h:1780/P", afterPrefix is "xml//h:1780/P",
					// slashIndex is 3 and the scheme is "xml". rightSplit(afterPrefix, 4) returns from
					// index 5, which is "h:1780/P".
					int slashIndex = StringImpl.indexOf(afterPrefix, "//");

					// got a "//" in our URL, may or may not have an XML/MPX Scheme
					string scheme = null;

					// needs to be greater than zero.  Indicates "//" wasn't found at position 0
					if (slashIndex > 0)
					{
						// grab from 0 to (slashIndex - 1)
						scheme = _this.leftSplit(afterPrefix, slashIndex);

						// grab everything after the "//".  we could have more slashes added on 
						// the end if the user specified a project in the URL , what we want to do
						// is trim off any extra slashes added at the end of this string  
						_this.parseFromHost(_this.trimFrontSlash(_this.rightSplit(afterPrefix, (slashIndex + 1))));
					}
					else
					{
						scheme = "";

						// so that we dont' start parsing the URL '//'
						_this.parseFromHost(_this.trimFrontSlash(afterPrefix));
					}

					// The protocol is set only inside the prefixed branch. Unprefixed URLs keep
					// the MPX value from reset.
					_this.setProtocol(scheme);
				}
			}
			else
			{
				// we should have everything, including project, view and folders structure
				_this.parseFromHost(url);
			}
		}


		/// 
		/// <summary>Clear all variables before parsing a new starTeam URL</summary>
		/// 
		[JavaFlags(18)]
		private void reset()
		{
			m_UserName = null;
			m_Password = null;
			m_HostName = null;
			m_Port = null;
			// MPX is the default protocol whenever no "xml" scheme is given.
			m_Protocol = MPX_PROTOCOL;
			m_ProjectName = null;
			m_Path = null;
		}

		/// 
		/// <summary> </summary>
		/// <param name="">url
		/// 
		/// 
		/// 
		/// </param>
		[JavaFlags(18)]
		private void parseFromHost(string url)
		{
			StarTeamURL _this = this;
			// The first slash of either kind splits user and host information from project and
			// path.
			int slashIndex = _this.nextSlash(url);

			// total length of URL
			int URLlen = StringImpl.length(url);

			switch(slashIndex)
			{
				// With no slash at all, for example "u:p@h:1780", the whole string is user and
				// host information, and project and path stay null.
				case - 1 :
				{
					// -1 indicates we don't have any "/" left meaning we just have the user/host 
					// information left

					_this.parseUserAndHost(url);
					break;
				}

				// A leading slash means no host part: "/P/V" sets project "P" and path "V" and
				// leaves host and port null. A lone "/" sets nothing.
				case 0 :
				{
					// for URL's http://serverName//project/view...
					// if we get a "//" we need to handle it gracefully
					if (URLlen > 1)
					{
						_this.parseFromProject(StringImpl.substring(url, 1));
					}

					// if we're at 0 and the URL only has a "//" left we don't have to do anything
					// just let the method exit down below...
					break;
				}

				default : 

				{
					// length of URLstring - our parsing should end exactly at the end of the string
					if (slashIndex == URLlen - 1)
					{
						// we're at end of url, chop off the trailing "/"
						// parse only Username, Password, Host and Port
						_this.parseUserAndHost(StringImpl.substring(url, 0, slashIndex));
					}
					else
					{
						// parse url starting at recently found slash
						// this should be the first "/" after the user, pass, host, port
						_this.parseUserAndHost(StringImpl.substring(url, 0, slashIndex));
						// this will parse user, pass, host, port, project, view and folders
						// we have to add added one to get use position after the slash
						_this.parseFromProject(StringImpl.substring(url, slashIndex + 1));
					}
					break;
				}
			}
		}

		/// 
		/// <summary>Parse unsplit starTeam URL for user, pass, host, and port entries</summary>
		/// 
		/// <param name="userpasshostport">user name, password, host and port as a single unsplit
		/// string
		/// 
		/// </param>
		[JavaFlags(18)]
		private void parseUserAndHost(string userpasshostport)
		{
			StarTeamURL _this = this;
			
			// find the position of post and everything before that is the hostname.
			int hostIndex = StringImpl.indexOf(userpasshostport, HOST_DELIM);
			// The text is split at the first '@'. Without one, the whole string is host[:port].
			if (hostIndex == - 1)
			{
				// no user:pass specified, just search for the port in the URL
				// HOST_DELIM was not found, i.e."xyz.com" or "xyz.com:1780"
				_this.parseHostPort(userpasshostport);
			}
			else
			{
				// parse the username:password portion of URL
				_this.parseUserPassword(_this.leftSplit(userpasshostport, hostIndex));
				// pass in the right split.  Our rightSplit will automatically take care of indexes out of bounds
				// split by finding HOST_DELIM and get everything afterwards, starting at index + 1
				_this.parseHostPort(_this.rightSplit(userpasshostport, hostIndex));
			}
		}

		/// 
		/// <summary>Simple method to parse off all front slashes</summary>
		/// 
		/// <param name="">str str
		/// 
		/// 
		/// </param>
		/// <returns> new string
		/// </returns>
		private string trimFrontSlash(string str)
		{
			StarTeamURL _this = this;
			int i = 0;
			// some checking, keep looking while we have more slashes
			int MAX_LENGTH = StringImpl.length(str);
			// Both slash kinds are skipped. Input made only of slashes, or empty input, yields an
			// empty string.
			while (i < MAX_LENGTH && _this.isSlash(StringImpl.charAt(str, i)))
			{
				++i;
			}
			// this means we had all slashes...
			if (i == MAX_LENGTH)   return EMPTY_STRING;
			return StringImpl.substring(str, i);
		}

		/// 
		/// <summary> Simple helper to check bot forward and back slash positions</summary>
		/// <param name="">c char to check
		/// 
		/// 
		/// </param>
		/// <returns> true if match found false otherwise
		/// </returns>
		private bool isSlash(char c)
		{
			return (c == FORWARD_SLASH) || (c == BACK_SLASH);
		}

		/// 
		/// <summary>Locate the next forward or back slash following a file system path componenet.
		/// If neither character is found in the given string this method returns -1</summary>
		/// 
		/// <param name="String">str fragment to seach in
		/// 
		/// </param>
		/// <returns> int index to next slash
		/// </returns>
		private int nextSlash(string str)
		{
			int forward_index = StringImpl.indexOf(str, FORWARD_SLASH);
			int back_index = StringImpl.indexOf(str, BACK_SLASH);

			// not our guy so the next occurring slash is the back slash
			if (forward_index == - 1)
			{
				// This returns -1 only when neither slash occurs.
				return back_index;
			}
			else if (back_index == - 1)
			{
				// not our guy so the next occurring slash is the forward slash
				return forward_index;
			}
			else
			{
				// When both slash kinds occur, the earlier one is returned. For example, "a\b/c"
				// returns 1.
				return (forward_index < back_index)?forward_index:back_index;
			}
		}

		/// 
		/// <summary>Do a simple "string split" at the given field.  This method returns a String
		/// beginning at index zero and ending at field lengh -1</summary>
		/// <param name="String">str fragment to seach in
		/// 
		/// 
		/// </param>
		/// <returns> String beginning at zero and ending at n - 1
		/// </returns>
		private string leftSplit(string str, int index)
		{
			int max_index = StringImpl.length(str);

			// A delimiter at index 0 yields null, not an empty string. For example, ":1780" gives
			// a null host and port "1780".
			if (index == 0)
			{
				return null;
			}
			else if (index < 0 || index >= max_index)
			{
				// nothing to split 
				return str;
			}

			// split everything from beginning of string to index (not inclusive)
			return StringImpl.substring(str, 0, index);
		}

		/// 
		/// <summary>Do a simple "string split" at the given field.  This method returns a String
		/// starting after the index specified by index to the end of the specified string</summary>
		/// <param name="String">str fragment to seach in
		/// 
		/// 
		/// </param>
		/// <returns> String beginning after index to the remaining portion of string
		/// 
		/// </returns>
		private string rightSplit(string str, int index)
		{
			int max_index = StringImpl.length(str);
			// With no delimiter, the right part is null. A delimiter in the last position yields
			// an empty string, because substring(length) is legal. For example, "h:" gives port
			// "".
			if (index < 0 || index >= max_index)
			{
				return null;
			}
			return StringImpl.substring(str, index + 1);
		}

		/// 
		/// <summary>Parse off the user and password portion if specified.</summary>
		/// 
		/// <remarks> The suggested format is user:password but if only a single field is supplied
		/// it is assumed to be the username
		/// 
		/// </remarks>
		/// <param name="user">user name and password separated by ':'
		/// 
		/// </param>
		[JavaFlags(18)]
		private void parseUserPassword(string url)
		{
			StarTeamURL _this = this;
			// if null or empty string return
			if (url == null || StringImpl.length(url) == 0)
			{
				return ;
			}
			// we obtain the ':' position, this determines whether url is
			// just a username or a username and a password
			int index = StringImpl.indexOf(url, PASSWORD_DELIM);
			// Worked examples: "u" gives user "u" and a null password, "u:" gives password "", and
			// "u:a:b" gives password "a:b" because the split is at the first ':'.
			m_UserName = _this.leftSplit(url, index);
			m_Password = _this.rightSplit(url, index);
		}

		/// 
		/// <summary>Parse the hostname, and optional port.</summary>
		/// 
		/// <remarks> if there is no port supplied the server will assume a default (1780)
		/// otherwise the port can be scanned for and parsed as the item thereafter
		/// the ":".
		/// 
		/// </remarks>
		/// <param name="url">hostname:port string
		/// 
		/// </param>
		[JavaFlags(18)]
		private void parseHostPort(string url)
		{
			StarTeamURL _this = this;
			// if null or empty string return
			if (url == null || StringImpl.length(url) == 0)
			{
				return ;
			}

			// now search for port, the port number is found after the ":"
			int index = StringImpl.indexOf(url, PORT_DELIM);

			// if index == -1 then we know there is no trailing ":..." part of the url
			// per the server's format requirements.  If we get a '-1' returned from indexOf 
			// leftSplit returns the whole string and rightSplit returns null

			// grab HOSTNAME.hostname:portnum -> hostname
			m_HostName = _this.leftSplit(url, index);
			// grab hostname:portnum -> portnum
			m_Port = _this.rightSplit(url, index);
		}

		/// 
		/// <summary>Parse the project folder for a path to use</summary>
		/// 
		/// <param name="String">url
		/// 
		/// </param>
		private void parseFromProject(string url)
		{
			StarTeamURL _this = this;
			if (url != null)
			{
				int index = _this.nextSlash(url);
				// "Proj" gives project "Proj" and a null path. "Proj/View/F" gives path "View/F",
				// whose first token is the view name.
				m_ProjectName = _this.leftSplit(url, index);
				m_Path = _this.rightSplit(url, index);
			}
		}

		/// 
		/// <summary>Overriden toString() method to print out the values of this StarTeamURL's 
		/// attributes.</summary>
		/// 
		/// <returns> attributes for this instance of StarTeamURL in a String format
		/// </returns>
		public override string ToString()
		{
			StringBuffer sb = new StringBuffer();
			// Every getter's value is written, including null fields, which print as "null".
			string lineSep = java.lang.System.getProperty("line.separator");
			sb.append(new StringBuffer().append(new StringBuffer().append("From Source: ").append(m_Source).ToString()).append(lineSep).ToString());
			sb.append(new StringBuffer().append(new StringBuffer().append("Username: ").append(getUserName()).ToString()).append(lineSep).ToString());
			sb.append(new StringBuffer().append(new StringBuffer().append("Password: ").append(getPassword()).ToString()).append(lineSep).ToString());
			sb.append(new StringBuffer().append(new StringBuffer().append("Hostname: ").append(getHostName()).ToString()).append(lineSep).ToString());
			sb.append(new StringBuffer().append(new StringBuffer().append("Port: ").append(getPort()).ToString()).append(lineSep).ToString());
			sb.append(new StringBuffer().append(new StringBuffer().append("Project: ").append(getProjectName()).ToString()).append(lineSep).ToString());
			sb.append(new StringBuffer().append(new StringBuffer().append("Path:").append(getPath()).ToString()).append(lineSep).ToString());

			sb.append(new StringBuffer().append("Folders:").append(lineSep).ToString());

			// The folder tokens come from getFolders, so the view name is listed first.
			java.util.Enumeration folders = getFolders();
			while(folders.hasMoreElements())
			{
				sb.append(new StringBuffer().append(new StringBuffer().append("   ").append(folders.nextElement()).ToString()).append(lineSep).ToString());
			}

			sb.append(new StringBuffer().append("------done-------").append(lineSep).ToString());

			return sb.ToString();
		}
		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
		private void initFields()
		{
			m_Source = null;
			m_UserName = null;
			m_Password = null;
			m_HostName = null;
			m_Port = null;
			m_Protocol = MPX_PROTOCOL;
			m_ProjectName = null;
			m_Path = null;
		}

		[JavaThrownExceptions(new string[] {"1;java/lang/CloneNotSupportedException;"}), JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
