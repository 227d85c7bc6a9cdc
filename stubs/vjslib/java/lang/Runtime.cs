// Stand-in for the `vjslib` runtime's java.lang.Runtime: memory figures from the garbage collector and the process.
namespace java.lang
{
	public sealed class Runtime
	{
		private static readonly Runtime current = new Runtime();

		private Runtime() { }

		public static Runtime getRuntime()
		{
			return current;
		}

		/// <summary>The memory the process has taken (at least what the managed heap holds).</summary>
		public long totalMemory()
		{
			long used = global::System.GC.GetTotalMemory(false);
			long working = global::System.Environment.WorkingSet;
			return working > used ? working : used;
		}

		/// <summary>The part of totalMemory that the managed heap does not use.</summary>
		public long freeMemory()
		{
			long free = totalMemory() - global::System.GC.GetTotalMemory(false);
			return free > 0 ? free : 0;
		}
	}
}
