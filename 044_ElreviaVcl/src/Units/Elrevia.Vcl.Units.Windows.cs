/*
 * Exposes kernel32's LoadLibrary and FreeLibrary, with module handles carried as int and tagged
 * HMODULE. The static constructor first forces the System and Types unit constructors to run, then
 * calls InitializeUnit.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Units
{
  //===============================================================================
  // Unit Windows
  //===============================================================================

  internal sealed class Windows
  {
    [ DllImport("kernel32.dll", EntryPoint = "FreeLibrary", CharSet = CharSet.Ansi, SetLastError = true)]
    [ System.Security.SuppressUnmanagedCodeSecurity() ]
    internal static extern LongBool FreeLibrary([ HMODULE() ] int hLibModule);

    /// <summary>
    /// With CharSet.Auto and no exact spelling, the runtime binds to the ANSI or wide export to
    /// suit the platform.
    /// </summary>
    [ DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto, SetLastError = true)]
    [ System.Security.SuppressUnmanagedCodeSecurity() ]
    [ return: HMODULE() ]
    internal static extern int LoadLibrary(string lpLibFileName);

    // Initialization method.
    static Windows()
    {
      // Running these class constructors first makes both dependency units initialize before this
      // one.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types).TypeHandle);

      // Initialization Section

      InitializeUnit();
    }

    private static class BoolHolder {
      private static Elrevia.Delphi.LongBool
        BOOL;
    }

    internal static void InitializeUnit()
    {
    }
  }
}
