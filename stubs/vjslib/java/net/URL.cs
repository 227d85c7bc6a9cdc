// Stand-in for the `vjslib` runtime's java.net.URL, over System.Uri.
namespace java.net
{
	public sealed class URL
	{
		private readonly string spec;
		private readonly global::System.Uri uri;

		/// <summary>An absolute URL; a malformed one is a MalformedURLException.</summary>
		public URL(string spec)
		{
			if (spec == null)
				throw new MalformedURLException("null");
			if (!global::System.Uri.TryCreate(spec, global::System.UriKind.Absolute, out uri))
				throw new MalformedURLException("no protocol: " + spec);
			this.spec = spec;
		}

		public string getProtocol()
		{
			return uri.Scheme;
		}

		public string getHost()
		{
			return uri.Host;
		}

		/// <summary>The port written in the URL, or -1.</summary>
		public int getPort()
		{
			return uri.IsDefaultPort ? -1 : uri.Port;
		}

		/// <summary>The path and query as written (escapes such as %20 are not decoded).</summary>
		public string getFile()
		{
			return uri.AbsolutePath + uri.Query;
		}

		public string getPath()
		{
			return uri.AbsolutePath;
		}

		public string getQuery()
		{
			string q = uri.Query;
			return q.Length > 0 ? q.Substring(1) : null;
		}

		public string getRef()
		{
			string f = uri.Fragment;
			return f.Length > 0 ? f.Substring(1) : null;
		}

		/// <summary>The content: a file for file: URLs, else what a web request answers.</summary>
		public java.io.InputStream openStream()
		{
			if (uri.IsFile)
				return new java.io.FileInputStream(uri.LocalPath);
			try
			{
				global::System.Net.WebResponse response = global::System.Net.WebRequest.Create(uri).GetResponse();
				return new java.io.StreamInputStream(response.GetResponseStream());
			}
			catch (global::System.Net.WebException e)
			{
				throw new java.io.IOException(e.Message);
			}
		}

		public string toExternalForm()
		{
			return spec;
		}

		public override string ToString()
		{
			return spec;
		}

		public override bool Equals(object obj)
		{
			URL other = obj as URL;
			return other != null && other.uri.Equals(uri);
		}

		public override int GetHashCode()
		{
			return uri.GetHashCode();
		}
	}

	public class MalformedURLException : java.io.IOException
	{
		public MalformedURLException() { }
		public MalformedURLException(string message) : base(message) { }
	}
}
