// Stand-in for the `vjslib` runtime's java.lang.System: standard streams, time, array copy and the system properties.
using System;
using System.IO;

namespace java.lang
{
	public sealed class System
	{
		private System() { }

		public static readonly java.io.PrintStream @out = new java.io.PrintStream(new java.io.StreamOutputStream(Console.OpenStandardOutput()), true);
		public static readonly java.io.PrintStream err = new java.io.PrintStream(new java.io.StreamOutputStream(Console.OpenStandardError()), true);
		public static readonly java.io.InputStream @in = new java.io.StreamInputStream(Console.OpenStandardInput());

		private static java.util.Properties props = initProperties();

		private static java.util.Properties initProperties()
		{
			java.util.Properties p = new java.util.Properties();
			p.put("line.separator", Environment.NewLine);
			p.put("file.separator", Path.DirectorySeparatorChar.ToString());
			p.put("path.separator", Path.PathSeparator.ToString());
			p.put("user.dir", Environment.CurrentDirectory);
			p.put("user.home", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
			p.put("user.name", Environment.UserName);
			p.put("java.io.tmpdir", Path.GetTempPath());
			p.put("os.name", Environment.OSVersion.Platform == PlatformID.Win32NT ? "Windows NT" : Environment.OSVersion.Platform.ToString());
			p.put("os.version", Environment.OSVersion.Version.ToString());
			p.put("os.arch", IntPtr.Size == 8 ? "amd64" : "x86");
			p.put("file.encoding", java.io.Charsets.javaName(java.io.Charsets.getDefault()));
			p.put("java.version", "1.1.4");
			p.put("java.vendor", "Microsoft Corp.");
			p.put("java.vendor.url", "http://www.microsoft.com/");
			p.put("java.class.version", "45.3");
			p.put("java.home", AppDomain.CurrentDomain.BaseDirectory);
			p.put("java.class.path", AppDomain.CurrentDomain.BaseDirectory);
			p.put("java.vm.name", ".NET Common Language Runtime");
			p.put("java.vm.vendor", "Microsoft Corp.");
			p.put("java.vm.version", Environment.Version.ToString());
			p.put("user.language", global::System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
			return p;
		}

		/// <summary>The live property table: what is put into it is seen by getProperty.</summary>
		public static java.util.Properties getProperties()
		{
			return props;
		}

		public static string getProperty(string key)
		{
			checkKey(key);
			return props.getProperty(key);
		}

		public static string getProperty(string key, string def)
		{
			checkKey(key);
			return props.getProperty(key, def);
		}

		private static void checkKey(string key)
		{
			if (key == null)
				throw new NullPointerException("key can't be null");
			if (key.Length == 0)
				throw new IllegalArgumentException("key can't be empty");
		}

		/// <summary>Milliseconds since 1970-01-01 UTC.</summary>
		public static long currentTimeMillis()
		{
			return (DateTime.UtcNow.Ticks - 621355968000000000L) / 10000;
		}

		/// <summary>Java's arraycopy: checked bounds and element types; overlapping copies within one array work.</summary>
		public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
		{
			if (src == null || dest == null)
				throw new NullPointerException();
			Array s = src as Array, d = dest as Array;
			if (s == null || d == null)
				throw new ArrayStoreException("arraycopy: argument is not an array");
			if (srcPos < 0 || destPos < 0 || length < 0 || srcPos + length > s.Length || destPos + length > d.Length)
				throw new ArrayIndexOutOfBoundsException("arraycopy: last source index " + (srcPos + length) + " out of bounds");
			// Java's byte[] is sbyte[]; arrays that came from .NET as byte[] copy by their bytes.
			if ((s is sbyte[] || s is byte[]) && (d is sbyte[] || d is byte[]))
			{
				Buffer.BlockCopy(s, srcPos, d, destPos, length);
				return;
			}
			try
			{
				// Array.Copy widens primitives, so int[] into long[] copies here, where Java
				// throws ArrayStoreException.
				Array.Copy(s, srcPos, d, destPos, length);
			}
			catch (ArrayTypeMismatchException e)
			{
				throw new ArrayStoreException(e.Message);
			}
			catch (InvalidCastException e)
			{
				throw new ArrayStoreException(e.Message);
			}
		}

		public static void exit(int status)
		{
			Environment.Exit(status);
		}
	}
}
