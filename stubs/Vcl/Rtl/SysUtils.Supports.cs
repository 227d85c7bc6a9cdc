// Stand-in for the VCL.NET SysUtils unit's Supports (Elrevia.Vcl.Units.SysUtils): whether an object implements an interface.
using System;

namespace Elrevia.Vcl.Units
{
	public static partial class SysUtils
	{
		/// <summary>True when Instance implements the interface (or is of the class) IID names; Intf is then Instance, else null.</summary>
		public static bool Supports(object Instance, RuntimeTypeHandle IID, out object Intf)
		{
			Type type = Type.GetTypeFromHandle(IID);
			Intf = Instance != null && type.IsInstanceOfType(Instance) ? Instance : null;
			return Intf != null;
		}
	}
}
