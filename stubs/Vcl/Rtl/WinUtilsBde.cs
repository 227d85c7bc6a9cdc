// Stand-in for the `Elrevia.Vcl` runtime's WinUtils unit (Elrevia.Vcl.Units): writing an array of structures into a native buffer.
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Units
{
	public static partial class WinUtils
	{
		/// <summary>
		/// Writes the structures of Data one after another into Buffer and returns it. A zero
		/// Buffer is first allocated (with Marshal.AllocHGlobal, freed with FreeHGlobal) large
		/// enough for all of them; a null or empty Data gives a zero Buffer back unchanged.
		/// </summary>
		public static IntPtr ArrayToNativeBuf(Array Data, IntPtr Buffer)
		{
			if (Data == null || Data.Length == 0)
			{
				return Buffer;
			}
			Type elementType = Data.GetType().GetElementType();
			int size = Marshal.SizeOf(elementType);
			if (Buffer == IntPtr.Zero)
			{
				Buffer = Marshal.AllocHGlobal(size * Data.Length);
			}
			for (int i = 0; i < Data.Length; i++)
			{
				Marshal.StructureToPtr(Data.GetValue(i), new IntPtr(Buffer.ToInt64() + (long)i * size), false);
			}
			return Buffer;
		}
	}
}
