using vjso = com.ms.vjsharp.cor;
namespace com.quavavio.starteam.vts.comm
{
	/// <summary> Marks a command whose request and reply are handled by the command's own push and
	/// pop alone; its route is the one CommandRouting holds for the command's class.
	/// @exclude Not intended for external use
	/// </summary>
	[vjso.JavaFlags(32)]
	internal class GenericHandler
	{
		public GenericHandler()
		{
		}
	}
}
