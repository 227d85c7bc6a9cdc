using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// NAME=VALUE lines as an engine record: one zero-terminated string field per line, named
  /// after the line's name (OEM characters), and a record buffer holding the values.
  /// </summary>
  internal class TParamList
  {
    private const int MaxNameLength = 31;

    internal FLDDesc[] FieldDescs;
    internal int FieldCount;
    internal IntPtr Buffer;

    public TParamList(TStrings Params)
    {
      // Both passes take only lines with '=' after at least one character, so count matches the
      // fields filled in the second pass.
      int count = 0;
      for (int i = 0; i < Params.Count; i++)
        if (Params.get_Strings(i).IndexOf('=') > 0)
          count++;
      FieldDescs = new FLDDesc[count];
      byte[][] values = new byte[count][];
      int offset = 0;
      int field = 0;
      for (int i = 0; i < Params.Count; i++)
      {
        string line = Params.get_Strings(i);
        int eq = line.IndexOf('=');
        if (eq <= 0)
          continue;
        string name = DBTables.StrToOem(line.Substring(0, eq));
        // Names longer than 31 characters are cut to 31.
        if (name.Length > MaxNameLength)
          name = name.Substring(0, MaxNameLength);
        values[field] = Encoding.Default.GetBytes(DBTables.StrToOem(line.Substring(eq + 1)));
        FieldDescs[field].__Initialize__();
        FieldDescs[field].iFldNum = (ushort)(field + 1);
        FieldDescs[field].szName = name;
        FieldDescs[field].iFldType = BDE.fldZSTRING;
        FieldDescs[field].iOffset = (ushort)offset;
        // Length includes the terminating zero: "A=abc" gives iLen 4, and the next value starts 4
        // bytes on.
        FieldDescs[field].iLen = (ushort)(values[field].Length + 1);
        FieldDescs[field].iUnits1 = (short)(values[field].Length + 1);
        offset += values[field].Length + 1;
        field++;
      }
      FieldCount = count;
      // At least one byte is allocated, even when no line qualifies.
      Buffer = Marshal.AllocHGlobal(Math.Max(offset, 1));
      for (int i = 0; i < count; i++)
      {
        IntPtr at = (IntPtr)((long)Buffer + FieldDescs[i].iOffset);
        Marshal.Copy(values[i], 0, at, values[i].Length);
        Marshal.WriteByte(at, values[i].Length, 0);
      }
    }

    public void Free()
    {
      // A second Free does nothing.
      if (Buffer != IntPtr.Zero)
      {
        Marshal.FreeHGlobal(Buffer);
        Buffer = IntPtr.Zero;
      }
    }
  }
}
