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

		/// <summary>The path and query as written (escapes such as %20 are not decoded).</summary>
		public string getFile()
		{
			return uri.AbsolutePath + uri.Query;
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
