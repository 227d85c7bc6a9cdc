/*
 * Supplies the class factories for TSessionFinalizer and TSessionList. Each factory records its
 * target's type handle, and its static constructor publishes a shared Instance before forcing the
 * target type's static initialization. New objects come from CreateInstance.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
  using Elrevia.Vcl.Units;
  [TUnitName("Elrevia.Vcl.DBTables")]
  public partial class TSessionFinalizer
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class SessionFinalizerFactory : Elrevia.Delphi.DelphiClassFactoryBase
    {
      public SessionFinalizerFactory() : base()
      {
        FInstanceTypeHandle = typeof(TSessionFinalizer).TypeHandle;
      }

      static SessionFinalizerFactory()
      {
        Instance = new SessionFinalizerFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSessionFinalizer).TypeHandle);
      }

      /// <summary>
      /// The session list is handed straight to the TSessionFinalizer constructor, so a finalizer
      /// is always built for a given list.
      /// </summary>
      public virtual object CreateInstance(TSessionList SessionList)
      {
        return new TSessionFinalizer(SessionList);
      }
    }
  }

  [TUnitName("Elrevia.Vcl.DBTables")]
  public partial class TSessionList: System.IDisposable
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class SessionListFactory : Elrevia.Delphi.DelphiClassFactoryBase
    {
      public SessionListFactory() : base()
      {
        FInstanceTypeHandle = typeof(TSessionList).TypeHandle;
      }

      static SessionListFactory()
      {
        Instance = new SessionListFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSessionList).TypeHandle);
      }

      /// <summary>
      /// TSessionList is built with no arguments.
      /// </summary>
      public virtual object CreateInstance()
      {
        return new TSessionList();
      }
    }
  }
}
