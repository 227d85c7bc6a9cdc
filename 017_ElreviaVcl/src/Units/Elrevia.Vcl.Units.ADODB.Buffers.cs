using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
	public sealed partial class ADODB
	{
		/// <summary>A variant slot holding Null (VT_NULL): a field value known to be null.</summary>
		internal static readonly Elrevia.Vcl.TOleVarData NullVariantData = new Elrevia.Vcl.TOleVarData { VT = ADOInt.VT_NULL };

		/// <summary>
		/// Clears Count variant slots of 16 bytes starting Offset bytes into Buffer, releasing what
		/// they own. A cleared slot is empty (VT_EMPTY), which marks a value not fetched yet.
		/// </summary>
		internal static void FinalizeNativeVariants(IntPtr Buffer, int Offset, int Count)
		{
			int size = Marshal.SizeOf(typeof(Elrevia.Vcl.TOleVarData));
			for (int I = 0; I < Count; I++)
			{
				IntPtr slot = new IntPtr(Buffer.ToInt64() + Offset + (long)I * size);
				ushort vt = (ushort)Marshal.ReadInt16(slot);
				// Only strings, arrays and interfaces own memory; plain values are just reset.
				if (vt == ADOInt.VT_BSTR || (vt & ADOInt.VT_ARRAY) != 0 || vt == 9 || vt == 12 || vt == 13)
				{
					ADOInt.VariantClear(slot);
				}
				Marshal.StructureToPtr(default(Elrevia.Vcl.TOleVarData), slot, false);
			}
		}
	}
}
