using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A named source of data packets that clients reach through an application server
    /// (Provider unit). Exported providers are listed to clients; DataRequest passes a request
    /// to OnDataRequest.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Provider")]
    public class TCustomProvider : TComponent
    {
        private bool FExported = true;

        public TDataRequestEvent OnDataRequest;
        public TGetParamsEvent BeforeApplyUpdates;
        public TGetParamsEvent AfterApplyUpdates;
        public TGetParamsEvent BeforeGetRecords;
        public TGetParamsEvent AfterGetRecords;

        public TCustomProvider(Component AOwner) : base(AOwner)
        {
            // Only an owner that is a provider container is told about the new provider. Any other
            // owner, or a null owner, skips registration.
            IProviderContainer container = AOwner as IProviderContainer;
            if (container != null)
            {
                container.RegisterProvider(this);
            }
        }

        public bool Exported { get { return FExported; } set { FExported = value; } }

        public virtual object DataRequest([Variant] object Input)
        {
            // With no OnDataRequest handler, every request yields null.
            return OnDataRequest != null ? OnDataRequest(this, Input) : null;
        }

        /// <summary>
        /// Applies a delta packet; returns the errors (null when none).
        /// </summary>
        public object ApplyUpdates([Variant] object Delta, int MaxErrors, out int ErrorCount)
        {
            // OwnerData starts as null here. Whatever the handlers put in it is dropped once the
            // call returns.
            object ownerData = null;
            return ApplyUpdates(Delta, MaxErrors, out ErrorCount, ref ownerData);
        }

        public virtual object ApplyUpdates([Variant] object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            if (BeforeApplyUpdates != null)
            {
                // The Before and After handlers share OwnerData by reference, so a value set
                // before applying reaches the After handler. If InternalApplyUpdates throws,
                // AfterApplyUpdates does not run.
                BeforeApplyUpdates(this, ref OwnerData);
            }
            object result = InternalApplyUpdates(Delta, MaxErrors, out ErrorCount);
            if (AfterApplyUpdates != null)
            {
                AfterApplyUpdates(this, ref OwnerData);
            }
            return result;
        }

        /// <summary>
        /// Returns a data packet with up to Count records (-1: all).
        /// </summary>
        public virtual object GetRecords(int Count, out int RecsOut, int Options)
        {
            // Each call gives its handlers a fresh OwnerData, and the caller never sees it.
            object ownerData = null;
            if (BeforeGetRecords != null)
            {
                BeforeGetRecords(this, ref ownerData);
            }
            // Options arrives as an int and is read as the TGetRecordOptions flag set.
            object result = InternalGetRecords(Count, out RecsOut, (TGetRecordOptions)Options);
            if (AfterGetRecords != null)
            {
                AfterGetRecords(this, ref ownerData);
            }
            return result;
        }

        protected internal virtual object InternalApplyUpdates([Variant] object Delta, int MaxErrors, out int ErrorCount)
        {
            // The base provider holds no data, so it reports no errors and a null result.
            ErrorCount = 0;
            return null;
        }

        protected internal virtual object InternalGetRecords(int Count, out int RecsOut, TGetRecordOptions Options)
        {
            RecsOut = 0;
            return null;
        }
    }
}
