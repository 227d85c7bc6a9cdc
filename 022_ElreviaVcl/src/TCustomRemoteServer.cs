namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    /// <summary>
    /// The base of the connections to an application server (DBClient unit). AppServer is the
    /// server once connected; GetServer hands it out as IAppServer, GetProviderNames lists the
    /// providers it exports.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.DBClient")]
    public class TCustomRemoteServer : TCustomConnection
    {
        private IAppServer FAppServer;

        public TGetUsernameEvent OnGetUsername;

        public TCustomRemoteServer(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// The connected server, or null.
        /// </summary>
        public IAppServer AppServer
        {
            get { return FAppServer; }
        }

        protected internal virtual void SetAppServer(IAppServer Value)
        {
            FAppServer = Value;
        }

        public virtual IAppServer GetServer()
        {
            Connected = true;
            return FAppServer;
        }

        /// <summary>
        /// Calls Proc with each provider name the server exports.
        /// </summary>
        public virtual void GetProviderNames(TGetStrProc Proc)
        {
            IAppServer server = GetServer();
            object names = server == null ? null : server.AS_GetProviderNames();
            Array list = names as Array;
            if (list != null)
            {
                foreach (object name in list)
                {
                    Proc(Convert.ToString(name));
                }
            }
            else if (names is string)
            {
                Proc((string)names);
            }
        }

        /// <summary>
        /// The servers this connection could use; a plain connection knows none.
        /// </summary>
        public virtual object GetServerList()
        {
            return Variants.Null();
        }

        protected internal override bool GetConnected()
        {
            return FAppServer != null;
        }

        protected internal override void DoDisconnect()
        {
            SetAppServer(null);
        }
    }
}
