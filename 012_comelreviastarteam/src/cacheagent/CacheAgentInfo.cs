/*
 * Read-only record describing one cache agent: its address string, GUID array, host name, port and
 * whether it is the root agent. The constructor stores the five arguments and the getters hand
 * them back unchanged, with no setters to alter them afterwards.
 */
#pragma warning disable 108
using java.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.elrevia.starteam.cacheagent
{
	public class CacheAgentInfo : System.Object
	{
		private System.String m_caAddresses;
		private System.String[] m_caGUIDs;
		private System.String m_caHostName;
		private short m_caPort;
		private bool m_bIsRootCA;

		[JavaFlags(0)]
		public CacheAgentInfo(System.String caAddresses, System.String[] caGUIDs, System.String caHostName, short caPort, bool isRootCA)
		{
			// Each field is first reset to a default and then overwritten by its argument, so only
			// the argument values survive construction.
			m_caAddresses = null;
			m_caGUIDs = null;
			m_caHostName = null;
			m_caPort = (short) (0);
			m_bIsRootCA = false;
			m_caAddresses = caAddresses;
			m_caGUIDs = caGUIDs;
			m_caHostName = caHostName;
			m_caPort = caPort;
			m_bIsRootCA = isRootCA;
		}
		
		public virtual System.String getAddresses()
		{
			return m_caAddresses;
		}
		
		/// <summary>
		/// Returns the stored array itself rather than a copy, so any change a caller makes to its
		/// elements shows up in later calls.
		/// </summary>
		public virtual System.String[] getGUIDs()
		{
			return m_caGUIDs;
		}
		
		public virtual System.String getHostName()
		{
			return m_caHostName;
		}
		
		public virtual short getPort()
		{
			return m_caPort;
		}
		
		public virtual bool isRootCA()
		{
			return m_bIsRootCA;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
