using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// An application server inside the client process (Provider unit): it serves one provider,
    /// or the providers of a container, directly.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Provider")]
    public class TLocalAppServer : IAppServer
    {
        private readonly TCustomProvider FProvider;
        private readonly IProviderContainer FContainer;

        public TLocalAppServer(TCustomProvider AProvider)
        {
            FProvider = AProvider;
        }

        public TLocalAppServer(IProviderContainer AContainer)
        {
            FContainer = AContainer;
        }

        private TCustomProvider GetProvider(string ProviderName)
        {
            // When a container is given, it finds the provider by name. Otherwise the single
            // provider answers to every name.
            if (FContainer != null)
            {
                return FContainer.GetProvider(ProviderName);
            }
            return FProvider;
        }

        public object AS_GetProviderNames()
        {
            // Only the single-provider form lists a name; the container form returns null.
            if (FProvider != null)
            {
                return new object[] { FProvider.Name };
            }
            return null;
        }

        public object AS_DataRequest(string ProviderName, object Data)
        {
            return GetProvider(ProviderName).DataRequest(Data);
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            return GetProvider(ProviderName).ApplyUpdates(Delta, MaxErrors, out ErrorCount, ref OwnerData);
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options)
        {
            return GetProvider(ProviderName).GetRecords(Count, out RecsOut, Options);
        }
    }
}
