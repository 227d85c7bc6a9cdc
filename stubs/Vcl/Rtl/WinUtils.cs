// Stand-in for the `Elrevia.Vcl` runtime's WinUtils unit (Elrevia.Vcl.Units): marshalling between structures, byte arrays and native buffers.
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Units
{
	public static partial class WinUtils
	{
		private static readonly System.Collections.Generic.Dictionary<IntPtr, Delegate> instances = new System.Collections.Generic.Dictionary<IntPtr, Delegate>();

		/// <summary>
		/// A native entry point for a window procedure method: a function pointer to the delegate,
		/// which is kept alive until FreeObjectInstance.
		/// </summary>
		public static IntPtr MakeObjectInstance(Delegate Method)
		{
			IntPtr result = Marshal.GetFunctionPointerForDelegate(Method);
			lock (instances)
			{
				instances[result] = Method;
			}
			return result;
		}

		public static void FreeObjectInstance(IntPtr ObjectInstance)
		{
			lock (instances)
			{
				instances.Remove(ObjectInstance);
			}
		}

		/// <summary>The module handle of the running program.</summary>
		public static uint HInstance()
		{
			return unchecked((uint)Marshal.GetHINSTANCE(typeof(WinUtils).Module).ToInt64());
		}

		/// <summary>A point packed into a message's LParam (x low word, y high word).</summary>
		public static int PointToLParam(Elrevia.Vcl.TPoint P)
		{
			return (P.X & 0xFFFF) | (P.Y << 16);
		}

		/// <summary>The bytes of a structure as it lies in native memory.</summary>
		public static byte[] StructureToBytes(object Structure)
		{
			int size = Marshal.SizeOf(Structure);
			byte[] result = new byte[size];
			IntPtr buffer = Marshal.AllocHGlobal(size);
			try
			{
				Marshal.StructureToPtr(Structure, buffer, false);
				Marshal.Copy(buffer, result, 0, size);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
			return result;
		}

		/// <summary>
		/// Fills Data (an array of structures) from consecutive structures at Buffer and returns it.
		/// </summary>
		public static object NativeBufToArray(IntPtr Buffer, Array Data)
		{
			Type elementType = Data.GetType().GetElementType();
			int size = Marshal.SizeOf(elementType);
			for (int i = 0; i < Data.Length; i++)
			{
				Data.SetValue(Marshal.PtrToStructure(new IntPtr(Buffer.ToInt64() + (long)i * size), elementType), i);
			}
			return Data;
		}
	}
}
