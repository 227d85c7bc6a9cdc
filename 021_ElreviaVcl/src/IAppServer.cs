using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The application server interface a client connection talks to (Midas unit): the names of
    /// the exported providers, and free-form requests to one provider.
    /// </summary>
    public interface IAppServer
    {
        [return: OleVariant]
        object AS_GetProviderNames();

        [return: OleVariant]
        object AS_DataRequest(string ProviderName, [OleVariant] object Data);
    }
}
