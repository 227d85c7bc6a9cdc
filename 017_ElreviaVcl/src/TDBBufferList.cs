using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Keeps the native record buffers a dataset unit allocates, so that whatever is still held
	/// when the unit finalizes is released.
	/// </summary>
	public class TDBBufferList
	{
		private readonly HashSet<IntPtr> FBuffers = new HashSet<IntPtr>();

		public IntPtr AllocHGlobal(int Size)
		{
			IntPtr result = Marshal.AllocHGlobal(Size);
			lock (FBuffers)
			{
				FBuffers.Add(result);
			}
			return result;
		}

		public void FreeHGlobal(IntPtr Buffer)
		{
			if (Buffer == IntPtr.Zero)
			{
				return;
			}
			lock (FBuffers)
			{
				FBuffers.Remove(Buffer);
			}
			Marshal.FreeHGlobal(Buffer);
		}

		/// <summary>Releases every buffer still held.</summary>
		public void Free()
		{
			lock (FBuffers)
			{
				foreach (IntPtr buffer in FBuffers)
				{
					Marshal.FreeHGlobal(buffer);
				}
				FBuffers.Clear();
			}
		}
	}
}
