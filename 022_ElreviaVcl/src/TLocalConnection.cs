namespace Elrevia.Vcl
{
    using System;

    public partial class TLocalConnection
    {
        /// <summary>
        /// Hands a free-form request to the named provider of this connection's owner.
        /// </summary>
        object Elrevia.Vcl.IAppServer.AS_DataRequest(string ProviderName, object Data)
        {
            TCustomProvider provider = this.GetProvider(ProviderName);
            return provider == null ? null : provider.DataRequest(Data);
        }
    }
}
