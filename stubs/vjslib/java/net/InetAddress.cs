// Stand-in for the `vjslib` runtime's java.net.InetAddress, over System.Net.Dns and IPAddress.
using System.Net;
using System.Net.Sockets;

namespace java.net
{
	public class InetAddress
	{
		private readonly IPAddress address;
		private string hostName;

		internal InetAddress(IPAddress address, string hostName)
		{
			this.address = address;
			this.hostName = hostName;
		}

		internal IPAddress toIPAddress()
		{
			return address;
		}

		/// <summary>The machine's name and its first IPv4 address (the loopback one if it has no other).</summary>
		public static InetAddress getLocalHost()
		{
			string name;
			try
			{
				name = Dns.GetHostName();
			}
			catch (SocketException e)
			{
				throw new UnknownHostException(e.Message);
			}
			IPAddress found = null;
			try
			{
				foreach (IPAddress a in Dns.GetHostAddresses(name))
				{
					if (a.AddressFamily == AddressFamily.InterNetwork)
					{
						found = a;
						if (!IPAddress.IsLoopback(a))
							break;
					}
				}
			}
			catch (SocketException)
			{
			}
			catch (global::System.ArgumentException)
			{
			}
			return new InetAddress(found ?? IPAddress.Loopback, name);
		}

		/// <summary>The address of a host name or a literal address; an unknown host is an UnknownHostException.</summary>
		public static InetAddress getByName(string host)
		{
			InetAddress[] all = getAllByName(host);
			return all[0];
		}

		public static InetAddress[] getAllByName(string host)
		{
			if (host == null || host.Length == 0)
				return new InetAddress[] { new InetAddress(IPAddress.Loopback, "localhost") };
			IPAddress literal;
			if (IPAddress.TryParse(host, out literal))
				return new InetAddress[] { new InetAddress(literal, null) };
			IPAddress[] addresses;
			try
			{
				addresses = Dns.GetHostAddresses(host);
			}
			catch (SocketException)
			{
				throw new UnknownHostException(host);
			}
			catch (global::System.ArgumentException)
			{
				throw new UnknownHostException(host);
			}
			if (addresses.Length == 0)
				throw new UnknownHostException(host);
			// IPv4 first, as Java prefers.
			global::System.Array.Sort(addresses, (x, y) => (x.AddressFamily == AddressFamily.InterNetwork ? 0 : 1) - (y.AddressFamily == AddressFamily.InterNetwork ? 0 : 1));
			InetAddress[] result = new InetAddress[addresses.Length];
			for (int i = 0; i < addresses.Length; i++)
				result[i] = new InetAddress(addresses[i], host);
			return result;
		}

		/// <summary>The raw address bytes, network order.</summary>
		public virtual sbyte[] getAddress()
		{
			return java.io.Charsets.signed(address.GetAddressBytes());
		}

		public virtual string getHostAddress()
		{
			return address.ToString();
		}

		/// <summary>The host name, looked up from the address if it was not given.</summary>
		public virtual string getHostName()
		{
			if (hostName == null)
			{
				try
				{
					hostName = Dns.GetHostEntry(address).HostName;
				}
				catch (global::System.Exception)
				{
					hostName = address.ToString();
				}
			}
			return hostName;
		}

		public override bool Equals(object obj)
		{
			InetAddress other = obj as InetAddress;
			return other != null && other.address.Equals(address);
		}

		public override int GetHashCode()
		{
			return address.GetHashCode();
		}

		public override string ToString()
		{
			return (hostName ?? "") + "/" + address;
		}
	}
}
