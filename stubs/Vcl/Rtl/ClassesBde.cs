// Stand-in for the `Elrevia.Vcl` runtime's Classes/SysUtils/Registry/IniFiles members that the `DBTables` and `SqlExpr` units use (TBits, TThreadList, TFileName, TRegistry, TMemIniFile, the designer serializer type).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace Elrevia.Vcl
{
	/// <summary>A growable array of bits (Classes unit TBits).</summary>
	public class TBits
	{
		private BitArray FBits = new BitArray(0);

		public int Size
		{
			get { return FBits.Length; }
			set { FBits.Length = value; }
		}

		public bool get_Bits(int Index)
		{
			return Index < FBits.Length && FBits[Index];
		}

		public void set_Bits(int Index, bool Value)
		{
			if (Index >= FBits.Length)
				FBits.Length = Index + 1;
			FBits[Index] = Value;
		}

		public bool this[int Index]
		{
			get { return get_Bits(Index); }
			set { set_Bits(Index, value); }
		}

		/// <summary>The index of the first bit that is not set (Size when all are set).</summary>
		public int OpenBit()
		{
			for (int i = 0; i < FBits.Length; i++)
				if (!FBits[i])
					return i;
			return FBits.Length;
		}

		public void Free()
		{
			FBits = new BitArray(0);
		}
	}

	/// <summary>A list guarded by a lock for use from several threads (Classes unit TThreadList).</summary>
	public class TThreadList
	{
		private readonly TList FList = new TList();
		private readonly object FLock = new object();

		public TList LockList()
		{
			System.Threading.Monitor.Enter(FLock);
			return FList;
		}

		public void UnlockList()
		{
			System.Threading.Monitor.Exit(FLock);
		}

		public void Add(object Item)
		{
			lock (FLock)
				if (FList.IndexOf(Item) < 0)
					FList.Add(Item);
		}

		public void Remove(object Item)
		{
			lock (FLock)
				FList.Remove(Item);
		}

		public void Clear()
		{
			lock (FLock)
				FList.Clear();
		}

		public void Free()
		{
			Clear();
		}
	}

	/// <summary>Marks a string that is a file name (SysUtils unit TFileName).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TFileNameAttribute : Attribute { }

	/// <summary>The root designer serializer base type that components name in their serializer attribute.</summary>
	public class DesignerSerializer
	{
	}

	/// <summary>Reads the registry under one root key (Registry unit TRegistry), on Microsoft.Win32.Registry.</summary>
	public class TRegistry
	{
		private uint FRootKey = 0x80000001u;
		private RegistryKey FCurrentKey;

		public uint RootKey
		{
			get { return FRootKey; }
			set { CloseKey(); FRootKey = value; }
		}

		private RegistryKey Root()
		{
			switch (FRootKey)
			{
				case 0x80000000u: return Registry.ClassesRoot;
				case 0x80000002u: return Registry.LocalMachine;
				case 0x80000003u: return Registry.Users;
				case 0x80000005u: return Registry.CurrentConfig;
				default: return Registry.CurrentUser;
			}
		}

		private static string Relative(string Key)
		{
			return (Key ?? "").Trim('\\');
		}

		public bool OpenKey(string Key, bool CanCreate)
		{
			CloseKey();
			try
			{
				FCurrentKey = CanCreate ? Root().CreateSubKey(Relative(Key)) : Root().OpenSubKey(Relative(Key), true);
			}
			catch (Exception)
			{
				FCurrentKey = null;
			}
			return FCurrentKey != null;
		}

		public bool OpenKeyReadOnly(string Key)
		{
			CloseKey();
			try
			{
				FCurrentKey = Root().OpenSubKey(Relative(Key), false);
			}
			catch (Exception)
			{
				FCurrentKey = null;
			}
			return FCurrentKey != null;
		}

		/// <summary>The value's text; empty when no key is open or the value is missing.</summary>
		public string ReadString(string Name)
		{
			if (FCurrentKey == null)
				return "";
			object value = FCurrentKey.GetValue(Name);
			return value == null ? "" : value.ToString();
		}

		public void CloseKey()
		{
			if (FCurrentKey != null)
			{
				FCurrentKey.Close();
				FCurrentKey = null;
			}
		}

		public void Free()
		{
			CloseKey();
		}
	}

	/// <summary>An ini file read into memory (IniFiles unit TMemIniFile).</summary>
	public class TMemIniFile
	{
		private readonly List<KeyValuePair<string, List<string>>> FSections = new List<KeyValuePair<string, List<string>>>();

		public TMemIniFile(string FileName)
		{
			if (!File.Exists(FileName))
				return;
			List<string> current = null;
			foreach (string raw in File.ReadAllLines(FileName))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith(";"))
					continue;
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					current = new List<string>();
					FSections.Add(new KeyValuePair<string, List<string>>(line.Substring(1, line.Length - 2), current));
				}
				else if (current != null)
				{
					current.Add(line);
				}
			}
		}

		/// <summary>Fills Strings with the NAME=VALUE lines of a section (case-insensitive name).</summary>
		public void ReadSectionValues(string Section, TStrings Strings)
		{
			Strings.Clear();
			foreach (KeyValuePair<string, List<string>> section in FSections)
				if (string.Equals(section.Key, Section, StringComparison.OrdinalIgnoreCase))
					foreach (string line in section.Value)
						if (line.IndexOf('=') > 0)
							Strings.Add(line);
		}

		public void Free()
		{
			FSections.Clear();
		}
	}
}

namespace Elrevia.Vcl.Units
{
	/// <summary>The IniFiles unit (its class TMemIniFile is in Elrevia.Vcl).</summary>
	public static class IniFiles { }
}
