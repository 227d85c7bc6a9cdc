// Stand-in for the `Elrevia.Vcl` runtime's Windows/ActiveX/Classes type aliases and COM declarations (Elrevia.Vcl.HRESULT, HKEY, TComponentName, tagDISPPARAMS, tagEXCEPINFO, ISupportErrorInfo, ICatInformation, IEnumGUID).
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>Marks an int that is a COM result code (Windows unit HRESULT).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class HRESULTAttribute : Attribute { }

	/// <summary>Marks an integer that is a registry key handle (Windows unit HKEY).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class HKEYAttribute : Attribute { }

	/// <summary>Marks a string that is a component name (Classes unit TComponentName).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TComponentNameAttribute : Attribute { }

	[StructLayout(LayoutKind.Sequential)]
	public struct tagDISPPARAMS
	{
		public IntPtr rgvarg;
		public IntPtr rgdispidNamedArgs;
		public int cArgs;
		public int cNamedArgs;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagEXCEPINFO
	{
		public ushort wCode;
		public ushort wReserved;
		[MarshalAs(UnmanagedType.BStr)] public string bstrSource;
		[MarshalAs(UnmanagedType.BStr)] public string bstrDescription;
		[MarshalAs(UnmanagedType.BStr)] public string bstrHelpFile;
		public int dwHelpContext;
		public IntPtr pvReserved;
		public IntPtr pfnDeferredFillIn;
		public int scode;
	}

	[ComImport, Guid("DF0B3D60-548F-101B-8E65-08002B2BD119"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISupportErrorInfo
	{
		[PreserveSig]
		int InterfaceSupportsErrorInfo([MarshalAs(UnmanagedType.LPStruct)] Guid iid);
	}

	[ComImport, Guid("0002E000-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumGUID
	{
		[PreserveSig]
		int Next(uint celt, out Guid rgelt, out uint pceltFetched);
		[PreserveSig]
		int Skip(uint celt);
		[PreserveSig]
		int Reset();
		[PreserveSig]
		int Clone(out IEnumGUID ppenum);
	}

	[ComImport, Guid("0002E013-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICatInformation
	{
		[PreserveSig]
		int EnumCategories(int lcid, [MarshalAs(UnmanagedType.Interface)] out object ppenumCategoryInfo);
		[PreserveSig]
		int GetCategoryDesc([MarshalAs(UnmanagedType.LPStruct)] Guid rcatid, int lcid, [MarshalAs(UnmanagedType.LPWStr)] out string pszDesc);
		[PreserveSig]
		int EnumClassesOfCategories(uint cImplemented, [MarshalAs(UnmanagedType.LPArray)] Guid[] rgcatidImpl, uint cRequired, [MarshalAs(UnmanagedType.LPArray)] Guid[] rgcatidReq, out IEnumGUID ppenumClsid);
	}

	/// <summary>Raised for a failed COM call (ComObj unit EOleException).</summary>
	public partial class EOleException : Exception
	{
		public EOleException(string message, int errorCode, string source, string helpFile, int helpContext) : base(message)
		{
			HResult = errorCode;
			Source = source;
			HelpContext = helpContext;
		}

		public int HelpContext { get; }
	}
}

namespace Elrevia.Vcl.Units
{
	/// <summary>The ComObj unit: COM object creation and the registry helpers COM servers use.</summary>
	public static class ComObj
	{
		private static Microsoft.Win32.RegistryKey Root(uint RootKey)
		{
			switch (RootKey)
			{
				case 0x80000001: return Microsoft.Win32.Registry.CurrentUser;
				case 0x80000002: return Microsoft.Win32.Registry.LocalMachine;
				case 0x80000003: return Microsoft.Win32.Registry.Users;
				default: return Microsoft.Win32.Registry.ClassesRoot;
			}
		}

		/// <summary>Writes a string value under Key (created when missing); an empty ValueName is the key's default value.</summary>
		public static void CreateRegKey(string Key, string ValueName, string Value, uint RootKey = 0x80000000)
		{
			using (Microsoft.Win32.RegistryKey k = Root(RootKey).CreateSubKey(Key))
				k.SetValue(ValueName ?? "", Value ?? "");
		}

		public static string GetRegStringValue(string Key, string ValueName, uint RootKey = 0x80000000)
		{
			using (Microsoft.Win32.RegistryKey k = Root(RootKey).OpenSubKey(Key))
				return k == null ? "" : Convert.ToString(k.GetValue(ValueName ?? "", ""));
		}

		public static Guid ProgIDToClassID(string ProgID)
		{
			Type t = Type.GetTypeFromProgID(ProgID, true);
			return t.GUID;
		}

		public static string ClassIDToProgID(Guid ClassID)
		{
			return GetRegStringValue("CLSID\\" + ClassID.ToString("B").ToUpperInvariant() + "\\ProgID", "");
		}

		public static object CreateComObject(Guid ClassID)
		{
			return Activator.CreateInstance(Type.GetTypeFromCLSID(ClassID, true));
		}

		public static object CreateRemoteComObject(string MachineName, Guid ClassID)
		{
			return Activator.CreateInstance(Type.GetTypeFromCLSID(ClassID, MachineName, true));
		}

		public static void OleCheck(int Result)
		{
			if (Result < 0)
				Marshal.ThrowExceptionForHR(Result);
		}

		/// <summary>Raises the error a failed IDispatch.Invoke reported.</summary>
		public static void DispatchInvokeError(int Status, tagEXCEPINFO ExcepInfo)
		{
			const int DISP_E_EXCEPTION = unchecked((int)0x80020009);
			if (Status == DISP_E_EXCEPTION)
				throw new EOleException(ExcepInfo.bstrDescription, ExcepInfo.scode, ExcepInfo.bstrSource, ExcepInfo.bstrHelpFile, ExcepInfo.dwHelpContext);
			Marshal.ThrowExceptionForHR(Status);
		}
	}

	/// <summary>The TypInfo unit: published properties found by name through reflection.</summary>
	public static class TypInfo
	{
		public static System.Reflection.MemberInfo GetPropInfo(object Instance, string PropName, TTypeKinds AKinds)
		{
			if (Instance == null || string.IsNullOrEmpty(PropName))
				return null;
			System.Reflection.PropertyInfo p = Instance.GetType().GetProperty(PropName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase);
			if (p == null || p.GetIndexParameters().Length > 0)
				return null;
			return AKinds.IsEmpty || AKinds.Accepts(p.PropertyType) ? p : null;
		}

		public static object GetObjectProp(object Instance, System.Reflection.MemberInfo PropInfo, Type MinClass)
		{
			object value = ((System.Reflection.PropertyInfo)PropInfo).GetValue(Instance, null);
			return MinClass == null || MinClass.IsInstanceOfType(value) ? value : null;
		}

		public static string GetStrProp(object Instance, System.Reflection.MemberInfo PropInfo)
		{
			return Convert.ToString(((System.Reflection.PropertyInfo)PropInfo).GetValue(Instance, null));
		}
	}

	/// <summary>A set of type kinds; empty means any kind.</summary>
	public struct TTypeKinds
	{
		private readonly Type[] kinds;

		private TTypeKinds(Type[] kinds) { this.kinds = kinds; }

		public static TTypeKinds ASet_Empty() { return new TTypeKinds(null); }

		public bool IsEmpty { get { return kinds == null || kinds.Length == 0; } }

		internal bool Accepts(Type t)
		{
			foreach (Type k in kinds)
				if (k.IsAssignableFrom(t)) return true;
			return false;
		}
	}

	/// <summary>The Contnrs unit (its classes are TObjectList and kin in Elrevia.Vcl).</summary>
	public static class Contnrs { }

	/// <summary>The Registry unit.</summary>
	public static class Registry { }

	/// <summary>The Messages unit.</summary>
	public static partial class Messages { }

	/// <summary>The Types unit.</summary>
	public static partial class Types { }
}
