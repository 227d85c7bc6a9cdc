// Stand-in for the `Elrevia.Delphi` runtime's Elrevia.Delphi.Units.System routines.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace Elrevia.Delphi.Units
{
	/// <summary>
	/// The routines of Delphi's System unit that the parts call. Strings are 1-based as in Delphi, and
	/// a null string counts as the empty string. Some routines are called under encoded names as well;
	/// those forward to the named routine of the same behaviour.
	/// </summary>
	public static class System
	{
		private static readonly Thread mainThread = Thread.CurrentThread;
		private static readonly List<_FinalizeHandler> finalizers = new List<_FinalizeHandler>();
		private static readonly object randomLock = new object();
		private static global::System.Random random = new global::System.Random();
		private static bool exitHooked;
		[ThreadStatic] private static object exceptObject;

		// ---- resource strings: a key "Unit:name" is read from the resource "Unit.resources" of the unit type's assembly ----

		private static readonly Dictionary<string, global::System.Resources.ResourceManager> unitTexts = new Dictionary<string, global::System.Resources.ResourceManager>();

		/// <summary>The text of a resourcestring of the unit type; without a resource holding it, the key.</summary>
		public static string LoadResString(Type unit, string key)
		{
			int colon = key == null ? -1 : key.IndexOf(':');
			if (unit == null || colon < 0)
				return key ?? "";
			string baseName = key.Substring(0, colon);
			global::System.Resources.ResourceManager texts;
			lock (unitTexts)
				if (!unitTexts.TryGetValue(unit.Assembly.FullName + "|" + baseName, out texts))
					unitTexts[unit.Assembly.FullName + "|" + baseName] = texts = unit.Assembly.GetManifestResourceInfo(baseName + ".resources") == null ? null : new global::System.Resources.ResourceManager(baseName, unit.Assembly);
			return (texts == null ? null : texts.GetString(key.Substring(colon + 1))) ?? key;
		}

		public static string LoadResourceString(Type unit, string key) { return LoadResString(unit, key); }

		public static string _GetResourceString(Type unit, string key) { return LoadResString(unit, key); }

		public static string Ref(Type unit, string key) { return LoadResString(unit, key); }

		public static string __n1ed976cf218efd4876055e6d(Type unit, string key) { return LoadResString(unit, key); }

		// ---- strings ----

		/// <summary>Ordinal comparison: negative, zero or positive as in Delphi's string compare.</summary>
		public static int CompareStrings(string s1, string s2) { return string.CompareOrdinal(s1 ?? "", s2 ?? ""); }

		public static int __n5c13c701d68c16d38d30a747(string s1, string s2) { return CompareStrings(s1, s2); }

		/// <summary>The 1-based position of substr in s; 0 when not found or substr is empty.</summary>
		public static int Pos(string substr, string s)
		{
			if (string.IsNullOrEmpty(substr) || string.IsNullOrEmpty(s))
				return 0;
			return s.IndexOf(substr, StringComparison.Ordinal) + 1;
		}

		/// <summary>Count characters from the 1-based index; index and count are clamped to the string.</summary>
		public static string Copy(string s, int index, int count)
		{
			if (string.IsNullOrEmpty(s))
				return "";
			if (index < 1)
				index = 1;
			if (index > s.Length || count <= 0)
				return "";
			return s.Substring(index - 1, global::System.Math.Min(count, s.Length - index + 1));
		}

		public static string __n96faef23f3f411bd0cf79c45(string s, int index, int count) { return Copy(s, index, count); }

		/// <summary>Removes count characters from the 1-based index; out-of-range parts are ignored.</summary>
		public static void Delete(ref string s, int index, int count)
		{
			if (string.IsNullOrEmpty(s) || index < 1 || index > s.Length || count <= 0)
				return;
			s = s.Remove(index - 1, global::System.Math.Min(count, s.Length - index + 1));
		}

		/// <summary>A string of count copies of ch (empty for count 0 or less).</summary>
		public static string StringOfChar(char ch, int count) { return count <= 0 ? "" : new string(ch, count); }

		/// <summary>The string's bytes in the default (ANSI) code page.</summary>
		public static byte[] BytesOf(string value) { return string.IsNullOrEmpty(value) ? new byte[0] : Encoding.Default.GetBytes(value); }

		/// <summary>The string's bytes as UTF-16 (little-endian) code units.</summary>
		public static byte[] WideBytesOf(string value) { return string.IsNullOrEmpty(value) ? new byte[0] : Encoding.Unicode.GetBytes(value); }

		/// <summary>The string of bytes in the default (ANSI) code page.</summary>
		public static string StringOf(byte[] bytes) { return bytes == null ? "" : Encoding.Default.GetString(bytes); }

		/// <summary>An AnsiString's data for a string.</summary>
		public static byte[] __nb13b4484d67b9c3774c37499(string value) { return BytesOf(value); }

		/// <summary>The string of an AnsiString's data.</summary>
		public static string __n295aa26e710f203661a48328(byte[] data) { return StringOf(data); }

		// ---- sets ----

		/// <summary>
		/// Converts a set stored as an integer between two set layouts, given as (size in bytes, lowest
		/// element's ordinal): each element keeps its bit, moved by the difference of the lowest ordinals,
		/// and bits beyond the target size are dropped.
		/// </summary>
		public static ulong ConvertSet(ulong value, int sourceSize, int sourceLow, int targetSize, int targetLow)
		{
			int shift = sourceLow - targetLow;
			ulong moved = shift >= 64 || shift <= -64 ? 0 : shift >= 0 ? value << shift : value >> -shift;
			return targetSize >= 8 ? moved : moved & ((1UL << (targetSize * 8)) - 1);
		}

		public static ulong __n6ffda8d2dab056e496fa4ef9(ulong value, int sourceSize, int sourceLow, int targetSize, int targetLow)
		{
			return ConvertSet(value, sourceSize, sourceLow, targetSize, targetLow);
		}

		// ---- classes ----

		/// <summary>The class reference of a type.</summary>
		public static TClass __nd4cd7ea24a2e75b168225417(RuntimeTypeHandle type) { return Type.GetTypeFromHandle(type); }

		// ---- program ----

		/// <summary>The exception being handled; set by the code that handles it.</summary>
		public static object ExceptObject
		{
			get { return exceptObject; }
			set { exceptObject = value; }
		}

		public static object __n27183e02080b4dd4d85181a9
		{
			get { return ExceptObject; }
			set { ExceptObject = value; }
		}

		/// <summary>True when the calling module is a library (it has no entry point).</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsLibrary() { return Assembly.GetCallingAssembly().EntryPoint == null; }

		/// <summary>The thread the program's units started on.</summary>
		public static Thread MainThread() { return mainThread; }

		/// <summary>The program's path for 0, else the index-th command-line parameter; empty when there is none.</summary>
		public static string ParamStr(int index)
		{
			string[] args = Environment.GetCommandLineArgs();
			if (index == 0)
			{
				Assembly entry = Assembly.GetEntryAssembly();
				return entry != null ? entry.Location : args.Length > 0 ? args[0] : "";
			}
			return index > 0 && index < args.Length ? args[index] : "";
		}

		/// <summary>A random integer from 0 up to, not including, range.</summary>
		public static int Random(int range)
		{
			lock (randomLock)
				return range <= 0 ? 0 : random.Next(range);
		}

		/// <summary>Seeds the random generator from the clock.</summary>
		public static void Randomize()
		{
			lock (randomLock)
				random = new global::System.Random(Environment.TickCount);
		}

		/// <summary>Registers a unit's finalization; they run in reverse order when the program ends.</summary>
		public static void __na72c6c8fc57917a5275fac75(_FinalizeHandler handler)
		{
			if (handler == null)
				return;
			lock (finalizers)
			{
				if (!exitHooked)
					AppDomain.CurrentDomain.ProcessExit += delegate { RunFinalizers(); };
				exitHooked = true;
				finalizers.Add(handler);
			}
		}

		private static void RunFinalizers()
		{
			while (true)
			{
				_FinalizeHandler next;
				lock (finalizers)
				{
					if (finalizers.Count == 0)
						return;
					next = finalizers[finalizers.Count - 1];
					finalizers.RemoveAt(finalizers.Count - 1);
				}
				next();
			}
		}
	}
}
