/*
 * Gathers database-engine errors into an exception that owns its TDBError objects and frees them
 * on Dispose. AddErrorMessage records a message once in a MessageHolder, with a DbErrorInfo
 * attached that keeps the codes. Messages come from BDE through GetErrorText. ErrorCount and the
 * Errors indexer read the owned list.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;

using Elrevia.Delphi;
using Elrevia.Vcl.Units;

using LCID = System.UInt32;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.DBTables")]
  public partial class EDBEngineError : EDatabaseError, IDisposable
  {
    internal TList FErrors;
    protected internal bool Disposed_;
    private static void AddErrorMessage([In] ref MessageHolder ObjData, [In] string Msg, UInt16 ErrorCode, Int32 NativeError)
    {
      DbErrorInfo Error = new DbErrorInfo();
      Error.FErrorCode = ErrorCode;
      Error.FNativeErr = NativeError;
      // A non-empty message that is new gets stored. A repeated or empty message is kept only as
      // an empty entry, and only when its code is nonzero. For example, a second "Key violation"
      // with code 0 is dropped.
      if (!string.IsNullOrEmpty(Msg) && ObjData.Messages.IndexOf(Msg) == -1)
        ObjData.Messages.AddObject(Msg, Error as Object);
      else
      if (ErrorCode != 0)
        ObjData.Messages.AddObject("", Error as Object);
    }
    internal TDBError GetError(int Index)
    {
      return FErrors.get_Items(Index) as TDBError;
    }
    internal int GetErrorCount()
    {
      return FErrors.Count;
    }
    private static string GetErrorText(UInt16 Code)
    {
      // The 127-character capacity is the buffer BDE fills; surrounding whitespace is trimmed from
      // the text.
      StringBuilder StatusMsg = new StringBuilder(127);
      BDE.DbiGetErrorString(Code, StatusMsg);
      return SysUtils.Trim(StatusMsg.ToString());
    }

    public virtual void Dispose()
    {
      // Items are freed from last to first before the list itself. The Disposed_ flag makes any
      // later call do nothing.
      if (!Disposed_)
      {
        if (FErrors != null) 
        {
          for (int i = FErrors.Count - 1; i >= 0; i--)
            (FErrors.get_Items(i) as TDBError).Free();
          FErrors.Free();
        }
        Disposed_ = true;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public int ErrorCount
    {
      get
      {
        return GetErrorCount();
      }
    }
    /// <summary>
    /// Exposed under the name Errors. An out-of-range Index goes straight to the list's get_Items.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Errors")]
    [System.ComponentModel.Browsable(false)]
    public TDBError this[int Index]
    {
      get
      {
        return GetError(Index);
      }
    }
  }
}
