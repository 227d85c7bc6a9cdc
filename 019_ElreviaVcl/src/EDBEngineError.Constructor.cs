using System;
using System.Text;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  public partial class EDBEngineError
  {
    /// <summary>
    /// Builds the exception from an engine status: the message of the status itself followed by
    /// the entries of the engine's error stack, one per line, each kept as a TDBError.
    /// </summary>
    public EDBEngineError(ushort ErrorCode) : this(CollectMessages(ErrorCode))
    {
    }

    private EDBEngineError(TStrings Messages) : base(JoinMessages(Messages))
    {
      FErrors = new TList();
      for (int i = 0; i < Messages.Count; i++)
      {
        DbErrorInfo info = Messages.get_Objects(i) as DbErrorInfo;
        if (info != null)
          new TDBError(this, info.FErrorCode, info.FNativeErr, Messages.get_Strings(i));
      }
    }

    private static TStrings CollectMessages(ushort ErrorCode)
    {
      MessageHolder holder = new MessageHolder();
      holder.Messages = new TStringList();
      AddErrorMessage(ref holder, GetErrorText(ErrorCode), ErrorCode, 0);
      // The engine keeps a stack of the errors behind the status; entries are read until it
      // reports no more.
      for (ushort entry = 1; entry <= 16; entry++)
      {
        StringBuilder text = new StringBuilder(128);
        int nativeError;
        ushort code = BDE.DbiGetErrorEntry(entry, out nativeError, text);
        if (code == 0)
          break;
        AddErrorMessage(ref holder, SysUtils.Trim(text.ToString()), code, nativeError);
      }
      return holder.Messages;
    }

    private static string JoinMessages(TStrings Messages)
    {
      StringBuilder result = new StringBuilder();
      for (int i = 0; i < Messages.Count; i++)
      {
        string line = Messages.get_Strings(i);
        if (string.IsNullOrEmpty(line))
          continue;
        if (result.Length > 0)
          result.Append(Environment.NewLine);
        result.Append(line);
      }
      return result.ToString();
    }
  }
}
