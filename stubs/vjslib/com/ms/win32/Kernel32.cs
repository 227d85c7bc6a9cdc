// Stand-in for the `vjslib` runtime's com.ms.win32.Kernel32: the namespace com.ms.win32, which the code imports; process figures.
namespace com.ms.win32
{
	public sealed class Kernel32
	{
		private Kernel32() { }

		/// <summary>The milliseconds since the system started.</summary>
		public static int GetTickCount()
		{
			return global::System.Environment.TickCount;
		}
	}
}
