// Stand-in for the COM interop of the event broker's messaging client (Elrevia.StarTeam.Interop.SmartSockets): no broker can be reached, so connecting reports it is unavailable.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Elrevia.StarTeam.Interop.SmartSockets
{
	/// <summary>Errors of this stand-in; the low nine bits are the messaging error number.</summary>
	internal static class TipcErrors
	{
		/// <summary>No broker is reachable (HRESULT E_FAIL).</summary>
		internal const int NotConnected = unchecked((int) 0x80004005);
		/// <summary>A message has no more fields to read (HRESULT E_BOUNDS).</summary>
		internal const int NoMoreFields = unchecked((int) 0x8000000B);
	}

	/// <summary>Callback for a message on a subscribed subject or of a message type.</summary>
	public interface ITipcProcessCb
	{
		void TipcMsg(object reserved, TipcMsg msg, object arg);
	}

	public interface TipcProcessCb : ITipcProcessCb
	{
	}

	/// <summary>Callback for a fatal connection error.</summary>
	public interface ITipcErrorCb
	{
		void TipcError(int cErr, int osErr, int socketErr, int ssErr, object arg);
	}

	public interface TipcErrorCb : ITipcErrorCb
	{
	}

	/// <summary>Watches subscriptions of other processes.</summary>
	public interface ITipcSrvMon
	{
		void SubscribeSetWatch(string subject, bool watch);
	}

	/// <summary>A connection to the broker.</summary>
	public interface ITipcSrvConn
	{
		void Open();
		void Destroy();
		bool KeepAlive();
		void MainLoop(double timeout);
		void Flush();
		ITipcSrvMon TipcSrvMonCreate();
		void SubjectSetSubscribe(string subject, bool subscribe);
		int SubjectCbCreate(ITipcProcessCb cb, string subject, TipcMt type, short priority, object arg);
		int ProcessCbCreate(ITipcProcessCb cb, TipcMt type, short priority, object arg);
		int ErrorCbCreate(ITipcErrorCb cb, short priority, object arg);
		void CbDestroy(int handle);
	}

	public interface TipcSrvConn : ITipcSrvConn
	{
	}

	/// <summary>The messaging service: options, message types and connections.</summary>
	public interface ITipcSvc
	{
		TipcMt MtLookupByNum(int num);
	}

	/// <summary>A message type, known by its number.</summary>
	public class TipcMt
	{
		private readonly int m_num;

		public TipcMt(int num)
		{
			m_num = num;
		}
	}

	/// <summary>A message: its fields are read in order, each Next* taking the next one.</summary>
	public class TipcMsg
	{
		private readonly List<object> m_fields;
		private int m_current;

		private object Next()
		{
			if (m_current >= m_fields.Count)
				throw new COMException("The message has no more fields.", TipcErrors.NoMoreFields);
			return m_fields[m_current++];
		}

		public string NextStr()
		{
			return (string) Next();
		}

		public void NextStrArray(ref string[] value, out int count)
		{
			value = (string[]) Next();
			count = value == null ? 0 : value.Length;
		}

		public void NextBinary(ref byte[] value, out int length)
		{
			value = (byte[]) Next();
			length = value == null ? 0 : value.Length;
		}
	}

	/// <summary>
	/// The service. Options are kept; every connection it creates fails to open, because no broker
	/// runs here.
	/// </summary>
	public class TipcSvcClass : ITipcSvc
	{
		private readonly Dictionary<string, string> m_options = new Dictionary<string, string>();

		public void SetOption(string name, string value)
		{
			lock (m_options)
				m_options[name] = value;
		}

		public TipcMt MtLookupByNum(int num)
		{
			return new TipcMt(num);
		}

		public TipcSrvConn TipcSrvConnCreate(string name, string userName, string password, string options)
		{
			string servers;
			lock (m_options)
				m_options.TryGetValue("server_names", out servers);
			return new UnreachableSrvConn(servers);
		}
	}

	/// <summary>A connection that never opens: no broker can be reached.</summary>
	internal class UnreachableSrvConn : TipcSrvConn
	{
		private readonly string m_servers;

		internal UnreachableSrvConn(string servers)
		{
			m_servers = servers;
		}

		private COMException NotConnected()
		{
			string where = string.IsNullOrEmpty(m_servers) ? "" : " (" + m_servers + ")";
			return new COMException("No event broker is available" + where + ".", TipcErrors.NotConnected);
		}

		public void Open()
		{
			throw NotConnected();
		}

		public void Destroy()
		{
		}

		public bool KeepAlive()
		{
			return false;
		}

		public void MainLoop(double timeout)
		{
			throw NotConnected();
		}

		public void Flush()
		{
			throw NotConnected();
		}

		public ITipcSrvMon TipcSrvMonCreate()
		{
			throw NotConnected();
		}

		public void SubjectSetSubscribe(string subject, bool subscribe)
		{
			throw NotConnected();
		}

		public int SubjectCbCreate(ITipcProcessCb cb, string subject, TipcMt type, short priority, object arg)
		{
			throw NotConnected();
		}

		public int ProcessCbCreate(ITipcProcessCb cb, TipcMt type, short priority, object arg)
		{
			throw NotConnected();
		}

		public int ErrorCbCreate(ITipcErrorCb cb, short priority, object arg)
		{
			throw NotConnected();
		}

		public void CbDestroy(int handle)
		{
		}
	}
}
