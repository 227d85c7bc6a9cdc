using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The late-bound form of the application server interface (Midas unit), as a server
    /// reached through IDispatch offers it.
    /// </summary>
    public interface IAppServerDisp
    {
        object AS_ApplyUpdates(string ProviderName, [OleVariant] object Delta, int MaxErrors, ref int ErrorCount, [OleVariant] ref object OwnerData);

        TVarArrayData AS_GetRecords(string ProviderName, int Count, ref int RecsOut, int Options, string CommandText, [OleVariant] ref object Params, [OleVariant] ref object OwnerData);

        object AS_DataRequest(string ProviderName, [OleVariant] object Data);

        object AS_GetProviderNames();

        object AS_GetParams(string ProviderName, [OleVariant] ref object OwnerData);

        object AS_RowRequest(string ProviderName, [OleVariant] object Row, int RequestType, [OleVariant] ref object OwnerData);

        void AS_Execute(string ProviderName, string CommandText, [OleVariant] ref object Params, [OleVariant] ref object OwnerData);
    }
}
