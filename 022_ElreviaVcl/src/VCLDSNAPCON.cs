namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ObjBrkr")]
    public partial class EBrokerException : Exception
    {
        [Elrevia.Delphi.TMethod(4)]
        public static Exception CreateFmt(MetaClass Self, [In] string Msg, [In] params object[] Args)
        {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static Exception CreateHelp(MetaClass Self, [In] string Msg, int AHelpContext)
        {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static Exception CreateFmtHelp(MetaClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }

        public int HResult()
        {
            return ExceptionHelper.HResult(this);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.__na21253d601aa31a4612b438b))]
        public Elrevia.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static string ClassName(MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethod(4)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.__na21253d601aa31a4612b438b))]
        public static Elrevia.Delphi.__na21253d601aa31a4612b438b ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static bool InheritsFrom(MetaClass Self, Elrevia.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the unit's class constructor to run before this type is used.
        /// </summary>
        static EBrokerException()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ObjBrkr).TypeHandle);
        }

        public EBrokerException()
        {
        }

        public EBrokerException(string message) : base(message)
        {
        }

        public EBrokerException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ObjBrkr")]
    public partial class TServerItem : TCollectionItem
    {
        internal bool FEnabled;
        internal string FComputerName;
        internal bool FHasFailed;
        internal int FPort;

        /// <summary>
        /// Falls back to the base display name when ComputerName is blank.
        /// </summary>
        protected internal override string GetDisplayName()
        {
            string strA = this.ComputerName;
            if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(strA, "") == 0)
            {
                strA = base.GetDisplayName();
            }
            return strA;
        }

        public TServerItem(TCollection AOwner) : base(AOwner)
        {
            // The default port must stay equal to the DefaultValue on Port, or the value will be
            // streamed needlessly.
            this.FPort = 0xd3;
            this.FHasFailed = false;
            // New servers start enabled and not failed, so they are candidates for both
            // GetBalancedName and GetNextName.
            this.FEnabled = true;
        }

        [Browsable(false)]
        public bool HasFailed
        {
            get
            {
                return this.FHasFailed;
            }
            set
            {
                this.FHasFailed = value;
            }
        }

        [Browsable(true)]
        public string ComputerName
        {
            get
            {
                return this.FComputerName;
            }
            set
            {
                this.FComputerName = value;
            }
        }

        [DefaultValue(0xd3)]
        [Browsable(true)]
        public int Port
        {
            get
            {
                return this.FPort;
            }
            set
            {
                this.FPort = value;
            }
        }

        [DefaultValue((short) -1)]
        [Browsable(true)]
        public bool Enabled
        {
            get
            {
                return this.FEnabled;
            }
            set
            {
                this.FEnabled = value;
            }
        }

        static TServerItem()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ObjBrkr).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ObjBrkr")]
    public class TServerCollection : TOwnedCollection
    {
        internal TServerItem GetItem(int Index)
        {
            return base.GetItem(Index) as TServerItem;
        }

        internal void SetItem(int Index, TServerItem Value)
        {
            base.SetItem(Index, Value);
        }

        /// <summary>
        /// Items are created as TServerItem through its metaclass, which GetItem's cast relies on.
        /// </summary>
        public TServerCollection(Component AOwner) : base(AOwner, TServerItem.MetaClass.Instance)
        {
        }

        /// <summary>
        /// Picks a random server among those that are enabled and have not failed, so callers
        /// spread across the list. Throws EBrokerException when no server qualifies, so callers
        /// never get an empty pick from here.
        /// </summary>
        public string GetBalancedName()
        {
            var index = 0;
            var candidates = new TServerItem[0];
            {
                // Sizes the candidate buffer to Count up front. The copy from the empty starting
                // array moves nothing, so the buffer starts with every slot unset and only the
                // first index slots are filled.
                var resized = new TServerItem[this.Count];
                var previous = candidates;
                var count = this.Count;
                if (this.Count > 0 && previous != null)
                {
                    var limit = previous.Length;
                    if (limit > count)
                        limit = count;
                    if (limit > 0)
                        Array.Copy((Array) previous, (Array) resized, limit);
                }

                candidates = resized;
            }
            for (var index1 = 0; index1 <= this.Count - 1; ++index1)
            {
                if (!this[index1].HasFailed && this[index1].Enabled)
                {
                    candidates[index] = this[index1];
                    ++index;
                }
            }
            // An empty or fully failed or disabled list ends here, before Random is called with a
            // zero range.
            if (index == 0)
                throw new EBrokerException((string) Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Units.MidConst), "Elrevia.Vcl.MidConst:SNoServers"));
            // Reseeds on every call. The pick is Random(index), which falls in 0..index-1, so with
            // three usable servers one of candidates[0], candidates[1] or candidates[2] is returned.
            Elrevia.Delphi.Units.System.Randomize();
            return candidates[Elrevia.Delphi.Units.System.Random(index)].ComputerName;
        }

        /// <summary>
        /// Returns the first server in collection order that is enabled and has not failed. The
        /// order of the list is the failover order. Marking a server HasFailed makes the next call
        /// move on to the one after it.
        /// </summary>
        public string GetNextName()
        {
            var result1 = "";
            for (var index = 0; index <= this.Count - 1; ++index)
            {
                if (!this[index].HasFailed && this[index].Enabled)
                {
                    result1 = this[index].ComputerName;
                    break;
                }
            }
            // The check is on the name found, not on whether any item qualified. An item that
            // qualifies but has a blank ComputerName is treated the same as no server.
            if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(result1, "") == 0)
                throw new EBrokerException((string) Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Units.MidConst), "Elrevia.Vcl.MidConst:SNoServers"));
            return result1;
        }

        /// <summary>
        /// Returns the first item whose ComputerName matches, or null. HasFailed and Enabled are
        /// ignored, so it can return a server that GetNextName would skip.
        /// </summary>
        public TServerItem FindServer([In] string ComputerName)
        {
            TServerItem result = null;
            for (var index = 0; index <= this.Count - 1; ++index)
            {
                {
                    if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this[index].ComputerName, ComputerName) == 0)
                    {
                        result = this[index];
                        break;
                    }
                }
            }
            return result;
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public TServerItem this[int Index]
        {
            get
            {
                return this.GetItem(Index);
            }
            set
            {
                this.SetItem(Index, value);
            }
        }

        static TServerCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ObjBrkr).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.TConnect")]
    public partial class TLocalConnection : TCustomRemoteServer, Elrevia.Vcl.IAppServer, Elrevia.Vcl.ISupportErrorInfo
    {
        internal Elrevia.Vcl.IAppServer FAppServer;
        internal TList FProviders;

        internal int GetProviderCount()
        {
            return this.FProviders.Count;
        }

        /// <summary>
        /// Matches the provider name with WideCompareText, so case does not matter. The first match
        /// ends the search, even if it is not exported.
        /// </summary>
        protected internal virtual TCustomProvider GetProvider([In] string ProviderName)
        {
            TCustomProvider tCustomProvider = null;
            for (var index = 0; index <= this.FProviders.Count - 1; ++index)
            {
                AnsiString from;
                from.Data = Elrevia.Delphi.Units.System.__nb13b4484d67b9c3774c37499((this.FProviders.get_Items(index) as TCustomProvider).Name);
                AnsiString to;
                to.Data = Elrevia.Delphi.Units.System.__nb13b4484d67b9c3774c37499(ProviderName);
                var result = SysUtils.WideCompareText(Elrevia.Delphi.Units.System.__n295aa26e710f203661a48328(from.Data), Elrevia.Delphi.Units.System.__n295aa26e710f203661a48328(to.Data));
                if (result == 0)
                {
                    tCustomProvider = this.FProviders.get_Items(index) as TCustomProvider;
                    // A provider that matches but is not exported is turned to null and returned
                    // as null. Only a name with no match at all reaches the throw below.
                    if (!tCustomProvider.Exported)
                        tCustomProvider = null;
                    return tCustomProvider;
                }
            }
            if (tCustomProvider == null)
                throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.__nd4cd7ea24a2e75b168225417(typeof(Exception).TypeHandle), Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Units.MidConst), "Elrevia.Vcl.MidConst:SProviderNotExported"), new object[] { ProviderName });
            return tCustomProvider;
        }

        /// <summary>
        /// Lists only exported providers, sorted, as a variant array of strings. The finally block
        /// frees the list even when building the array throws.
        /// </summary>
        [return: OleVariant]
        protected internal virtual object AS_GetProviderNames()
        {
            TStringList tStringList = new TStringList();
            object result;
            try
            {
                for (var index = 0; index <= this.FProviders.Count - 1; ++index)
                {
                    if ((this.FProviders.get_Items(index) as TCustomProvider).Exported)
                        tStringList.Add((this.FProviders.get_Items(index) as TCustomProvider).Name);
                }
                tStringList.Sort();
                result = (object) OleVariantHelper.op_Implicit((object) Provider.VarArrayFromStrings(tStringList));
            }
            finally
            {
                tStringList.Free();
            }
            return result;
        }

        object Elrevia.Vcl.IAppServer.AS_GetProviderNames()
        {
            return this.AS_GetProviderNames();
        }

        /// <summary>
        /// Returns 0 only for the one interface GUID below and 1 for any other interface, in the
        /// COM ISupportErrorInfo convention.
        /// </summary>
        [return: HRESULT]
        protected internal int InterfaceSupportsErrorInfo(Guid iid)
        {
            int result;
            Guid guid = new Guid("1AEFCC20-7A24-11D2-98B0-C69BEB4B5B6D");
            if (ActiveX.IsEqualGUID(guid, iid))
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }

        int Elrevia.Vcl.ISupportErrorInfo.InterfaceSupportsErrorInfo(Guid iid)
        {
            return this.InterfaceSupportsErrorInfo(iid);
        }

        /// <summary>
        /// A local connection is always reported as connected, because its server is this object
        /// itself.
        /// </summary>
        protected internal override bool GetConnected()
        {
            return true;
        }

        /// <summary>
        /// Keeps the provider list in step with components as they are added to or removed from the
        /// owner. Any operation other than opInsert unregisters the provider.
        /// </summary>
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (AComponent is TCustomProvider)
            {
                if (Operation == TOperation.opInsert)
                {
                    this.RegisterProvider(AComponent as TCustomProvider);
                }
                else
                {
                    this.UnRegisterProvider(AComponent as TCustomProvider);
                }
            }
        }

        protected internal void RegisterProvider(TCustomProvider Prov)
        {
            this.FProviders.Add(Prov);
        }

        protected internal void UnRegisterProvider(TCustomProvider Prov)
        {
            this.FProviders.Remove(Prov);
        }

        /// <summary>
        /// FProviders must exist before the owner's components are scanned. Providers the owner
        /// already holds are registered here, and later ones come through Notification.
        /// </summary>
        public TLocalConnection(Component AOwner) : base(AOwner)
        {
            this.FProviders = new TList();
            // The connection serves itself as its IAppServer, so GetServer and AppServer return
            // this.
            this.FAppServer = this;
            for (var index = 0; index <= TComponentHelper.get_ComponentCount(AOwner) - 1; ++index)
            {
                if (TComponentHelper.get_Components(AOwner, index) is TCustomProvider)
                    this.RegisterProvider(TComponentHelper.get_Components(AOwner, index) as TCustomProvider);
            }
        }

        /// <summary>
        /// Disposed_ makes a repeated Destroy do nothing. The provider list is freed and the
        /// self-reference cleared before base.Destroy runs.
        /// </summary>
        public override void Destroy()
        {
            if (!this.Disposed_)
            {
                object providers = this.FProviders;
                SysUtils.FreeAndNil(ref providers);
                this.FProviders = providers as TList;
                this.FAppServer = null;
                base.Destroy();
                this.Disposed_ = true;
            }
        }

        [Browsable(false)]
        public Elrevia.Vcl.IAppServer AppServer
        {
            get
            {
                return this.FAppServer;
            }
        }

        public override Elrevia.Vcl.IAppServer GetServer()
        {
            return this.FAppServer;
        }

        /// <summary>
        /// Exceptions from AS_GetProviderNames are caught and dropped. Proc is then simply not
        /// called, because obj stays null and fails the array test.
        /// </summary>
        public override void GetProviderNames(TGetStrProc Proc)
        {
            this.Connected = true;
            object providerNames = null;
            try
            {
                providerNames = (object) OleVariantHelper.op_Implicit((object) this.AppServer.AS_GetProviderNames());
            }
            catch (Exception exception)
            {
                var e = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) exception).WrappedException : exception;
                Elrevia.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = e;
                Elrevia.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
            }
            // Only a one-dimensional variant array is walked, over its own bounds. highBound is
            // raised by one so the do-while loop covers lowBound..highBound inclusive. For
            // example, bounds 0..2 give three calls to Proc.
            if (Variants.VarIsArray(providerNames) && Variants.VarArrayDimCount(providerNames) == 1)
            {
                var lowBound = Variants.VarArrayLowBound(providerNames, 1);
                var highBound = Variants.VarArrayHighBound(providerNames, 1);
                var index = lowBound;
                if (highBound >= index)
                {
                    ++highBound;
                    do
                    {
                        Proc((string) VariantHelper.op_Implicit(VariantHelper.get_Items(providerNames, new int[1] { index })));
                        ++index;
                    } while (index != highBound);
                }
            }
        }

        [IndexerName("Providers")]
        [Browsable(false)]
        public TCustomProvider this[[In] string ProviderName]
        {
            get
            {
                return this.GetProvider(ProviderName);
            }
        }

        [Browsable(false)]
        public int ProviderCount
        {
            get
            {
                return this.GetProviderCount();
            }
        }

        static TLocalConnection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TConnect).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.MConnect")]
    public class TDispatchConnection : TCustomRemoteServer
    {
        internal Guid FServerGUID;
        internal string FServerName;
        internal TCustomObjectBroker FObjectBroker;

        /// <summary>
        /// Reports an empty string when the first eight bytes of the GUID are zero, and treats that
        /// as no GUID set. The remaining bytes are not checked.
        /// </summary>
        internal string GetServerGUID()
        {
            string result;
            byte[] ax = FServerGUID.ToByteArray();
            if (System.BitConverter.ToInt32(ax, 0) != 0 || System.BitConverter.ToInt16(ax, 4) != 0 || System.BitConverter.ToInt16(ax, 6) != 0)
            {
                Guid gUID = this.FServerGUID;
                string ax2 = gUID.ToString();
                result = ax2;
            }
            else
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Outside of component loading, changing the GUID disconnects first. An empty value clears
        /// the GUID, and FServerName is left as it was.
        /// </summary>
        internal void SetServerGUID([In] string Value)
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
            {
                this.SetConnected(false);
            }
            if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, "") == 0)
            {
                this.FServerGUID = Guid.Empty;
            }
            else
            {
                IntPtr ax;
                // new Guid throws FormatException for a string that is not a GUID, after the
                // connection has already been dropped.
                Guid gUID = new Guid(Value);
                this.FServerGUID = gUID;
                // FServerName is overwritten only when COM resolves a ProgID. The returned buffer
                // is COM-allocated and is freed right after it is copied.
                if (ActiveX.ProgIDFromCLSID(FServerGUID, out ax) == 0)
                {
                    this.FServerName = System.Runtime.InteropServices.Marshal.PtrToStringUni(ax);
                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ax);
                }
            }
        }

        /// <summary>
        /// Does nothing when the name is unchanged. While loading, only the name is stored, so a
        /// GUID streamed alongside it is not overwritten.
        /// </summary>
        internal void SetServerName([In] string Value)
        {
            if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, this.FServerName) != 0)
            {
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                {
                    this.SetConnected(false);
                    // An unknown ProgID clears the GUID, and GetServerCLSID then falls back to
                    // resolving the name again.
                    if (ActiveX.CLSIDFromProgID(System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(Value), out FServerGUID) != 0)
                    {
                        this.FServerGUID = Guid.Empty;
                    }
                }
                this.FServerName = Value;
            }
        }

        internal void SetObjectBroker(TCustomObjectBroker Value)
        {
            if (!object.Equals(Value, this.FObjectBroker))
            {
                // Asks the broker for free notification, so Notification can clear FObjectBroker
                // when the broker is removed.
                Value?.FreeNotification(this);
                this.FObjectBroker = Value;
            }
        }

        protected internal override void DoDisconnect()
        {
            if (this.AppServer != null)
            {
                this.SetAppServer(null);
            }
        }

        protected internal override bool GetConnected()
        {
            return this.AppServer != null;
        }

        /// <summary>
        /// The login prompt runs only when connecting from the disconnected state at run time. If
        /// the dialog returns false, Abort stops the connect before base.SetConnected.
        /// </summary>
        protected internal override void SetConnected(bool Value)
        {
            bool loginNeeded = this.LoginPrompt & Value && !this.Connected && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0;
            string userName = null;
            string password = null;
            if (loginNeeded)
            {
                if (this.OnGetUsername != null)
                {
                    this.OnGetUsername(this, ref userName);
                }
                if (Db.RemoteLoginDialogProc != null && !Db.RemoteLoginDialogProc(ref userName, ref password))
                {
                    SysUtils.Abort();
                }
            }
            base.SetConnected(Value);
            // OnLogin fires only after the base connect succeeded, and receives the user name and
            // password gathered above.
            if (loginNeeded && this.Connected && this.OnLogin != null)
            {
                this.OnLogin(this, userName, password);
            }
        }

        /// <summary>
        /// A set GUID is preferred. With no GUID, a blank ServerName throws, and otherwise the
        /// ProgID is resolved, which can throw for an unknown name.
        /// </summary>
        protected internal Guid GetServerCLSID()
        {
            Guid result;
            if (FServerGUID.CompareTo(new Guid("00000000-0000-0000-0000-000000000000")) == 0)
            {
                if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FServerName, "") == 0)
                    throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.__nd4cd7ea24a2e75b168225417(typeof(Exception).TypeHandle), Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Units.MidConst), "Elrevia.Vcl.MidConst:SServerNameBlank"), new object[] { this.Name });
                Guid gUID = ComObj.ProgIDToClassID(FServerName);
                result = gUID;
            }
            else
            {
                result = this.FServerGUID;
            }
            return result;
        }

        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove && object.Equals(AComponent, this.FObjectBroker))
            {
                this.FObjectBroker = null;
            }
        }

        protected internal override void RegisterClient(object Client, [DefaultParameterValue(null)] TConnectChangeEvent Event)
        {
            base.RegisterClient(Client, Event);
        }

        protected internal override void UnRegisterClient(object Client)
        {
            base.UnRegisterClient(Client);
        }

        protected internal TCustomObjectBroker ObjectBroker
        {
            get
            {
                return this.FObjectBroker;
            }
            set
            {
                this.SetObjectBroker(value);
            }
        }

        /// <summary>
        /// LoginPrompt is set to false here to match its DefaultValue of 0.
        /// </summary>
        public TDispatchConnection(Component AOwner) : base(AOwner)
        {
            this.LoginPrompt = false;
        }

        public override Elrevia.Vcl.IAppServer GetServer()
        {
            this.Connected = true;
            return this.AppServer;
        }

        /// <summary>
        /// Returns Null when no application servers are registered. Otherwise it returns a
        /// zero-based variant array of strings, type code 8, with one element per server. For
        /// example, three servers give bounds 0..2.
        /// </summary>
        [return: OleVariant]
        public override object GetServerList()
        {
            object result = (object) OleVariantHelper.op_Implicit((object) Variants.Null());
            TStringList tStringList = new TStringList();
            try
            {
                MConnect.GetMIDASAppServerList(tStringList, "");
                if (tStringList.Count > 0)
                {
                    int[] bounds = new int[2] { 0, tStringList.Count - 1 };
                    result = (object) OleVariantHelper.op_Implicit((object) Variants.VarArrayCreate(bounds, 8));
                    var index = 0;
                    var highBound = tStringList.Count - 1;
                    if (highBound >= index)
                    {
                        ++highBound;
                        do
                        {
                            OleVariantHelper.set_Items(result, new int[1] { index }, (object) OleVariantHelper.op_Implicit(tStringList.get_Strings(index)));
                            ++index;
                        } while (index != highBound);
                    }
                }
            }
            finally
            {
                tStringList.Free();
            }
            return result;
        }

        [Browsable(true)]
        [DefaultValue((short) 0)]
        public bool Connected
        {
            get
            {
                return base.Connected;
            }
            set
            {
                base.Connected = value;
            }
        }

        [DefaultValue((short) 0)]
        [Browsable(true)]
        public bool LoginPrompt
        {
            get
            {
                return base.LoginPrompt;
            }
            set
            {
                base.LoginPrompt = value;
            }
        }

        [Browsable(true)]
        public string ServerGUID
        {
            get
            {
                return this.GetServerGUID();
            }
            [param: In]
            set
            {
                this.SetServerGUID(value);
            }
        }

        [Browsable(true)]
        public string ServerName
        {
            get
            {
                return this.FServerName;
            }
            [param: In]
            set
            {
                this.SetServerName(value);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_AfterConnect()
        {
            return base.AfterConnect;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_AfterConnect(TNotifyEvent Value)
        {
            base.AfterConnect = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_AfterDisconnect()
        {
            return base.AfterDisconnect;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_AfterDisconnect(TNotifyEvent Value)
        {
            base.AfterDisconnect = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeConnect()
        {
            return base.BeforeConnect;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_BeforeConnect(TNotifyEvent Value)
        {
            base.BeforeConnect = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeDisconnect()
        {
            return base.BeforeDisconnect;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_BeforeDisconnect(TNotifyEvent Value)
        {
            base.BeforeDisconnect = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TGetUsernameEvent get_OnGetUsername()
        {
            return base.OnGetUsername;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetUsername(TGetUsernameEvent Value)
        {
            base.OnGetUsername = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TLoginEvent get_OnLogin()
        {
            return base.OnLogin;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnLogin(TLoginEvent Value)
        {
            base.OnLogin = Value;
        }

        static TDispatchConnection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.MConnect).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.MConnect")]
    public class TCOMConnection : TDispatchConnection
    {
        /// <summary>
        /// Checks for a server identity before connecting, except while the component is being read
        /// from its stream. Disconnecting is never blocked.
        /// </summary>
        protected internal override void SetConnected(bool Value)
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
            {
                if (Value && !this.Connected)
                {
                    // GetServerCLSID already throws for a blank name, so this throw is reached
                    // only when a GUID resolves to all zeros.
                    if (GetServerCLSID().CompareTo(new Guid("00000000-0000-0000-0000-000000000000")) == 0)
                        throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.__nd4cd7ea24a2e75b168225417(typeof(Exception).TypeHandle), Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Units.MidConst), "Elrevia.Vcl.MidConst:SServerNameBlank"), new object[] { this.Name });
                }
            }
            base.SetConnected(Value);
        }

        protected internal override void DoConnect()
        {
            // Creates the COM server from the CLSID and casts it to IAppServer. An object that
            // does not support IAppServer fails the cast.
            this.SetAppServer((Elrevia.Vcl.IAppServer) ComObj.CreateComObject(GetServerCLSID()));
        }

        static TCOMConnection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.MConnect).TypeHandle);
        }

        public TCOMConnection(Component AOwner) : base(AOwner)
        {
        }
    }
}
