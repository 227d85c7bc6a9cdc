using System;
using System.Collections.Generic;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A data module that is an application server (DataBkr unit): the providers it owns
    /// register with it and are served to clients by name.
    /// </summary>
    [TUnitName("Elrevia.Vcl.DataBkr")]
    public class TRemoteDataModule : TComponent, IProviderContainer, IAppServer
    {
        private readonly List<TCustomProvider> FProviders = new List<TCustomProvider>();

        public TRemoteDataModule(Component AOwner) : base(AOwner)
        {
        }

        public void RegisterProvider(TCustomProvider Prov)
        {
            // Registering the same provider twice keeps a single entry.
            if (!FProviders.Contains(Prov))
            {
                FProviders.Add(Prov);
            }
        }

        public void UnRegisterProvider(TCustomProvider Prov)
        {
            FProviders.Remove(Prov);
        }

        public TCustomProvider GetProvider(string ProviderName)
        {
            foreach (TCustomProvider provider in FProviders)
            {
                // Names compare ignoring case, and the first match decides. An unexported match
                // stops the search, even if a later provider carries the same name.
                if (string.Equals(provider.Name, ProviderName, StringComparison.OrdinalIgnoreCase))
                {
                    if (!provider.Exported)
                    {
                        break;
                    }
                    return provider;
                }
            }
            // Unknown and unexported names raise the same error.
            Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(MidConst), "Elrevia.Vcl.MidConst:SProviderNotExported"), new object[] { ProviderName }, this);
            return null;
        }

        public object AS_GetProviderNames()
        {
            TStringList names = new TStringList();
            foreach (TCustomProvider provider in FProviders)
            {
                // Only exported providers are listed, and the list is sorted by name.
                if (provider.Exported)
                {
                    names.Add(provider.Name);
                }
            }
            names.Sort();
            return Provider.VarArrayFromStrings(names);
        }

        public object AS_DataRequest(string ProviderName, object Data)
        {
            return GetProvider(ProviderName).DataRequest(Data);
        }

        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            // Any provider that is removed is unregistered. Removing one that was never registered
            // leaves the list unchanged.
            if (Operation == TOperation.opRemove && AComponent is TCustomProvider)
            {
                UnRegisterProvider((TCustomProvider)AComponent);
            }
        }
    }
}
