using System;

namespace Elrevia.Vcl
{
    /// <summary>
    /// What holds providers (a remote data module, a local connection): providers register and
    /// are found by name.
    /// </summary>
    public interface IProviderContainer
    {
        void RegisterProvider(TCustomProvider Prov);

        void UnRegisterProvider(TCustomProvider Prov);

        TCustomProvider GetProvider(string ProviderName);
    }
}
