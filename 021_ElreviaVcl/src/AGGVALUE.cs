/*
 * A packed, sequentially laid-out struct holding a count, an aggregate state and a pointer-sized
 * value; its static constructor first runs DSIntf's class constructor.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public struct AGGVALUE
  {
    public Int32 iCnt;
    public AGGSTATE eAggState;
    public IntPtr Value;

    static AGGVALUE()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DSIntf).TypeHandle);
    }
  }
}
