/*
 * Writes and removes string values under HKEY_CLASSES_ROOT\CLSID\<ClassID>. These values mark a
 * COM class as pooled, with an object limit, a timeout and a singleton flag, or as enabled for
 * socket or web transport. Values are added through ComObj.CreateRegKey and removed through
 * DeleteRegValue, which deletes one named value at a time.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl.Units
{
  public sealed class DataBkr
  {
    /// <summary>
    /// Runs the class constructors of the units this one depends on, in this order, and only then
    /// InitializeUnit, so their static state is ready before any method here runs.
    /// </summary>
    static DataBkr()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DSIntf).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Midas).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Provider).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ComObj).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(MidConst).TypeHandle);
      InitializeUnit();
    }

    private class UnitTypes
    {
      private Elrevia.Vcl.TRemoteDataModule TRemoteDataModule;
    }

    /// <summary>
    /// Writes four values under the class's CLSID key: Pooled as "1", MaxObjects, Timeout and
    /// Singleton; UnregisterPooled deletes the same four.
    /// </summary>
    public static void RegisterPooled(
    [In]string ClassID,
    int Max,
    int Timeout,
    [DefaultParameterValue(false)]bool Singleton)
    {
      string s;
      ComObj.CreateRegKey("CLSID\\" + ClassID, "Pooled", "1", Windows.HKEY_CLASSES_ROOT);
      // Numbers are stored as decimal strings, so Max 5 and Timeout 60 are written as "5" and
      // "60".
      s = Convert.ToString(Max);
      ComObj.CreateRegKey("CLSID\\" + ClassID, "MaxObjects", s, Windows.HKEY_CLASSES_ROOT);
      s = Convert.ToString(Timeout);
      ComObj.CreateRegKey("CLSID\\" + ClassID, "Timeout", s, Windows.HKEY_CLASSES_ROOT);
      // Singleton is written on every call, either as "1" or as "0".
      if (Singleton)
        ComObj.CreateRegKey("CLSID\\" + ClassID, "Singleton", "1", Windows.HKEY_CLASSES_ROOT);
      else
        ComObj.CreateRegKey("CLSID\\" + ClassID, "Singleton", "0", Windows.HKEY_CLASSES_ROOT);
    }

    /// <summary>
    /// Opens the key under HKEY_CLASSES_ROOT and deletes one value. A nonzero RegOpenKey result
    /// skips both the delete and the close, so only a handle that was opened gets closed. The
    /// RegDeleteValue result is not checked.
    /// </summary>
    internal static void DeleteRegValue([In]string Key, [In]string ValueName)
    {
      int OpenResult;
      uint Handle;

      OpenResult = Windows.RegOpenKey(Windows.HKEY_CLASSES_ROOT, Key, out Handle);
      if (OpenResult == 0)
      {
        Windows.RegDeleteValue(Handle, ValueName);
        Windows.RegCloseKey(Handle);
      }
    }

    /// <summary>
    /// Each removal opens and closes the key separately, so one value that cannot be removed does
    /// not stop the others.
    /// </summary>
    public static void UnregisterPooled([In]string ClassID)
    {
      DeleteRegValue("CLSID\\" + ClassID, "Pooled");
      DeleteRegValue("CLSID\\" + ClassID, "MaxObjects");
      DeleteRegValue("CLSID\\" + ClassID, "Timeout");
      DeleteRegValue("CLSID\\" + ClassID, "Singleton");
    }

    /// <summary>
    /// Sets the Sockets value to "1"; DisableSocketTransport removes it. The Web pair below works
    /// the same way.
    /// </summary>
    public static void EnableSocketTransport([In]string ClassID)
    {
      ComObj.CreateRegKey("CLSID\\" + ClassID, "Sockets", "1", Windows.HKEY_CLASSES_ROOT);
    }

    public static void DisableSocketTransport([In]string ClassID)
    {
      DeleteRegValue("CLSID\\" + ClassID, "Sockets");
    }

    public static void EnableWebTransport([In]string ClassID)
    {
      ComObj.CreateRegKey("CLSID\\" + ClassID, "Web", "1", Windows.HKEY_CLASSES_ROOT);
    }

    public static void DisableWebTransport([In]string ClassID)
    {
      DeleteRegValue("CLSID\\" + ClassID, "Web");
    }

    public static void InitializeUnit()
    {
    }
  }
}
