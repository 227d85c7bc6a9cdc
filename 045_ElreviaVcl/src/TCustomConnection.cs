using System;
using System.Collections.Generic;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The base of the connection components (Db unit): Connected opens and closes the
    /// connection through DoConnect/DoDisconnect with the Before/After events around them;
    /// clients register to hear about connects and disconnects. A Connected set while the
    /// component is being loaded takes effect in Loaded.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TCustomConnection : TComponent
    {
        [CLSCompliant(false)]
        public class __n74278777c85babf43a4772c2 : TComponent.ComponentClass
        {
            public static readonly __n74278777c85babf43a4772c2 __nb235c1e93c71e7796b98d39c = new __n74278777c85babf43a4772c2(typeof(TCustomConnection));

            public __n74278777c85babf43a4772c2()
            {
                FInstanceTypeHandle = typeof(TCustomConnection).TypeHandle;
            }

            private __n74278777c85babf43a4772c2(Type AType)
            {
                FInstanceTypeHandle = AType.TypeHandle;
            }
        }

        /// <summary>
        /// The same class reference under the name other parts use.
        /// </summary>
        [CLSCompliant(false)]
        public class ConnectionFactoryBase : __n74278777c85babf43a4772c2
        {
            /// <summary>
            /// The class reference of TCustomConnection (the parent descendants' references name).
            /// </summary>
            public static new DelphiClassRef Instance = __nb235c1e93c71e7796b98d39c;

            /// <summary>
            /// The virtual constructor: a new connection of this class owned by AOwner.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
                return __n44d8890f883820620ec58307(AOwner);
            }
        }

        private readonly List<object> FClients = new List<object>();
        private readonly List<TDataSet> FDataSets = new List<TDataSet>();
        private readonly List<TConnectChangeEvent> FConnectEvents = new List<TConnectChangeEvent>();
        private bool FStreamedConnected;
        private bool FLoginPrompt;

        public TNotifyEvent AfterConnect;
        public TNotifyEvent AfterDisconnect;
        public TNotifyEvent BeforeConnect;
        public TNotifyEvent BeforeDisconnect;
        public TLoginEvent OnLogin;

        public TCustomConnection(Component AOwner) : base(AOwner)
        {
        }

        public bool Connected
        {
            get { return GetConnected(); }
            set { SetConnected(value); }
        }

        public bool LoginPrompt
        {
            get { return FLoginPrompt; }
            set { FLoginPrompt = value; }
        }

        protected internal bool StreamedConnected
        {
            get { return FStreamedConnected; }
            set { FStreamedConnected = value; }
        }

        /// <summary>
        /// The datasets that use this connection (the clients that are datasets), in the order
        /// they registered.
        /// </summary>
        public virtual int DataSetCount { get { return FDataSets.Count; } }

        public virtual TDataSet get_DataSets(int Index)
        {
            return FDataSets[Index];
        }

        protected internal virtual TDataSet GetDataSet(int Index)
        {
            return get_DataSets(Index);
        }

        public void Open()
        {
            Connected = true;
        }

        public void Close()
        {
            Connected = false;
        }

        protected internal virtual bool GetConnected()
        {
            return false;
        }

        protected internal virtual void SetConnected(bool Value)
        {
            if ((ComponentState & TComponentState.csReading) != 0 || (ComponentState & TComponentState.csLoading) != 0)
            {
                FStreamedConnected = Value;
                return;
            }
            if (Value == GetConnected())
            {
                return;
            }
            if (Value)
            {
                if (BeforeConnect != null)
                {
                    BeforeConnect(this);
                }
                DoConnect();
                SendConnectEvent(true);
                if (AfterConnect != null)
                {
                    AfterConnect(this);
                }
            }
            else
            {
                if (BeforeDisconnect != null)
                {
                    BeforeDisconnect(this);
                }
                SendConnectEvent(false);
                CloseDataSets();
                DoDisconnect();
                if (AfterDisconnect != null)
                {
                    AfterDisconnect(this);
                }
            }
        }

        protected internal virtual void DoConnect()
        {
        }

        protected internal virtual void DoDisconnect()
        {
        }

        /// <summary>
        /// Tells every registered client that the connection opened or closed.
        /// </summary>
        protected internal void SendConnectEvent(bool Connecting)
        {
            foreach (TConnectChangeEvent handler in FConnectEvents.ToArray())
            {
                if (handler != null)
                {
                    handler(this, Connecting);
                }
            }
            foreach (object client in FClients.ToArray())
            {
                TDataSet dataSet = client as TDataSet;
                if (dataSet != null)
                {
                    dataSet.DataEvent(TDataEvent.deConnectChange, Connecting ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// Closes every dataset that uses this connection, the last registered first. A dataset
        /// that leaves the connection while it closes is skipped.
        /// </summary>
        protected internal void CloseDataSets()
        {
            for (int i = FDataSets.Count - 1; i >= 0; i--)
            {
                if (i < FDataSets.Count && FDataSets[i].Active)
                {
                    FDataSets[i].Close();
                }
            }
        }

        /// <summary>
        /// A client hears of connects and disconnects through Event; a client that is a dataset
        /// also joins the connection's datasets.
        /// </summary>
        protected internal virtual void RegisterClient(object Client, TConnectChangeEvent Event = null)
        {
            TDataSet dataSet = Client as TDataSet;
            if (dataSet != null && !FDataSets.Contains(dataSet))
            {
                FDataSets.Add(dataSet);
            }
            FClients.Add(Client);
            FConnectEvents.Add(Event);
        }

        protected internal virtual void UnRegisterClient(object Client)
        {
            TDataSet dataSet = Client as TDataSet;
            if (dataSet != null)
            {
                FDataSets.Remove(dataSet);
            }
            int index = FClients.IndexOf(Client);
            if (index >= 0)
            {
                FClients.RemoveAt(index);
                FConnectEvents.RemoveAt(index);
            }
        }

        protected internal override void Loaded()
        {
            base.Loaded();
            try
            {
                if (FStreamedConnected)
                {
                    SetConnected(true);
                }
            }
            catch (Exception)
            {
                if ((ComponentState & TComponentState.csDesigning) == 0)
                {
                    throw;
                }
            }
        }

        public override void Destroy()
        {
            if (!Disposed_)
            {
                Destroying();
                SetConnected(false);
                base.Destroy();
                Disposed_ = true;
            }
        }
    }
}
