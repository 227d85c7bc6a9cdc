/*
 * Connects to remote application servers over COM. TDCOMConnection creates a remote COM object
 * from a computer name. When an object broker is set, it asks the broker for the computer and
 * retries until connected. TSharedConnection gets its server by reading a named dispatch member
 * from a parent connection's app server. It registers with that parent for connect-change
 * callbacks and free notification, so the parent's state reaches the child and a removed parent is
 * dropped. MConnect.GetMIDASAppServerList fills a list with ProgIDs of classes in one component
 * category, either through a category-information COM object or by scanning registry CLSID keys.
 */
namespace Elrevia.Vcl {
    using System;

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.MConnect")]
    public class TDCOMConnection : TCOMConnection {
        
        /// <summary>
        /// Backing store for ComputerName, the host the remote server object is created on;
        /// DoConnect may overwrite or clear it when a broker is in use.
        /// </summary>
        internal string FComputerName;
        
        /// <summary>
        /// Acts only when __n5c13c701d68c16d38d30a747 gives a nonzero result for Value against
        /// FComputerName, so assigning the same name leaves an open connection alone.
        /// </summary>
        internal void SetComputerName([System.Runtime.InteropServices.InAttribute()] string Value) {
            if ((Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, FComputerName) != 0)) {
                // The connection is dropped before the name changes, so a live server object never
                // stays paired with a different ComputerName.
                this.SetConnected(false);
                FComputerName = Value;
            }
        }
        
        /// <summary>
        /// Returns false when an object broker is assigned, since the broker supplies the name at
        /// connect time, or when the check of ComputerName against "" yields zero; otherwise true.
        /// </summary>
        internal bool IsComputerNameStored() {
            int storedFlag;
            if (((this.FObjectBroker != null) 
                        || (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.ComputerName, "") == 0))) {
                storedFlag = 0;
            }
            else {
                storedFlag = 1;
            }
            return (storedFlag != 0);
        }
        
        /// <summary>
        /// With a broker, loops until Connected reports true. Each pass picks a computer (asking
        /// the broker when none is set), tries to create the remote object there and reports
        /// success or failure back to the broker. Without a broker, a set ComputerName gives a
        /// remote creation and otherwise the base connection logic runs.
        /// </summary>
        protected internal override void DoConnect() {
            if ((this.FObjectBroker != null)) {
                do {
                    // FComputerName is cleared after every failed attempt, so on the next pass
                    // this branch asks the broker again for a computer for the same server class
                    // ID.
                    if ((Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FComputerName, "") == 0)) {
                        FComputerName = this.FObjectBroker.GetComputerForGUID(this.GetServerCLSID());
                    }
                    try {
                        this.SetAppServer(((IAppServer)(Elrevia.Vcl.Units.ComObj.CreateRemoteComObject(this.ComputerName, this.GetServerCLSID()))));
                        // Runs only if CreateRemoteComObject and SetAppServer returned without
                        // throwing, so the broker hears true only for a computer that produced a
                        // server object.
                        this.FObjectBroker.SetConnectStatus(this.ComputerName, true);
                    }
                    catch (System.Exception exception) {
                        // Non-Exception objects thrown across the runtime arrive wrapped in
                        // RuntimeWrappedException; this unwraps them so the stored value is the
                        // raised object itself.
                        object raised = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                        // The raised object is held in __n27183e02080b4dd4d85181a9 while the
                        // broker is told of the failure, and reset to null before the next loop
                        // pass.
                        Elrevia.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = raised;
                        this.FObjectBroker.SetConnectStatus(this.ComputerName, false);
                        // Clearing the name forces the next iteration to request a computer from
                        // the broker instead of retrying the one that just failed.
                        FComputerName = "";
                        Elrevia.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                    }
                }
                while (!this.Connected);
            }
            else {
                if ((Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.ComputerName, "") != 0)) {
                    this.SetAppServer(((IAppServer)(Elrevia.Vcl.Units.ComObj.CreateRemoteComObject(this.ComputerName, this.GetServerCLSID()))));
                }
                else {
                    // A blank ComputerName without a broker falls through to the inherited
                    // connect.
                    base.DoConnect();
                }
            }
        }
        
        public TDCOMConnection(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
        
        public string ComputerName {
            get {
                return FComputerName;
            }
            set {
                this.SetComputerName(value);
            }
        }
        
        /// <summary>
        /// Public wrapper over IsComputerNameStored, so outside code reads the same rule the class
        /// uses internally.
        /// </summary>
        public bool stored_ComputerName() {
            return this.IsComputerNameStored();
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public TCustomObjectBroker ObjectBroker {
            get {
                return base.ObjectBroker;
            }
            set {
                base.ObjectBroker = value;
            }
        }
        
        /// <summary>
        /// Forces the MConnect type's static constructor, and the chain of units it starts, to run
        /// before this class is first used.
        /// </summary>
        static TDCOMConnection() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.MConnect).TypeHandle);
        }
    }
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.MConnect")]
    public class TSharedConnection : TCustomRemoteServer {
        
        /// <summary>
        /// The connection whose app server supplies this object's server; kept in step with
        /// registration by SetParentConnection.
        /// </summary>
        internal TDispatchConnection FParentConnection;
        
        /// <summary>
        /// Name of the dispatch member read from the parent's app server in DoConnect.
        /// </summary>
        internal string FChildName;
        
        /// <summary>
        /// Unregisters from the old parent before registering with the new one, so this object is
        /// never a client of two parents. A null Value just detaches. The field is written last,
        /// after both parents are updated.
        /// </summary>
        internal void SetParentConnection([System.Runtime.InteropServices.InAttribute()] TDispatchConnection Value) {
            if (!object.Equals(Value, FParentConnection)) {
                if ((this.FParentConnection != null)) {
                    this.FParentConnection.UnRegisterClient(this);
                }
                if ((Value != null)) {
                    // ConnectEvent becomes the callback the parent uses to pass its connect state
                    // on to this object.
                    Value.RegisterClient(this, new TConnectChangeEvent(this.ConnectEvent));
                    // Asks the parent to send this object a remove notification when it is freed;
                    // Notification then clears ParentConnection.
                    Value.FreeNotification(this);
                }
                FParentConnection = Value;
            }
        }
        
        /// <summary>
        /// Disconnects from the parent are always passed on. Connects are passed on only when the
        /// check of ChildName against "" is nonzero, because DoConnect throws without a child name.
        /// </summary>
        protected internal void ConnectEvent(object Sender, bool Connecting) {
            if ((!Connecting 
                        || (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.ChildName, "") != 0))) {
                base.Connected = Connecting;
            }
        }
        
        /// <summary>
        /// Requires a parent and a child name, raising a resource-string exception for each that is
        /// missing. It opens the parent, resolves FChildName to a dispatch ID on the parent's app
        /// server and invokes that ID with no arguments. The returned object becomes this
        /// connection's app server.
        /// </summary>
        protected internal override void DoConnect() {
            if ((this.FParentConnection == null)) {
                throw new System.Exception(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Units.MidConst), "Elrevia.Vcl.MidConst:SNoParentConnection"));
            }
            if ((Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FChildName, "") == 0)) {
                throw new System.Exception(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Units.MidConst), "Elrevia.Vcl.MidConst:SBlankChildName"));
            }
            // The parent must be connected first, since its AppServer is the dispatch target for
            // the next two calls.
            this.FParentConnection.Connected = true;
            int invokeResult;
            IDispatch dispatch = ((IDispatch)((object)(this.FParentConnection.AppServer)));
            int dispId;
            // Resolves one name (count 1) to a DISPID; OleCheck converts a failing HRESULT into an
            // exception before Invoke is reached.
            Elrevia.Vcl.Units.ComObj.OleCheck(dispatch.GetIDsOfNames(new System.Guid("00000000-0000-0000-0000-000000000000"), ref FChildName, 1, 0, out dispId));
            tagEXCEPINFO excepInfo;
            // Default DISPPARAMS carry no arguments, so the member is invoked bare.
            tagDISPPARAMS dispParams = default(tagDISPPARAMS);
            object childServer;
            invokeResult = dispatch.Invoke(dispId, new System.Guid("00000000-0000-0000-0000-000000000000"), 1024, 2, ref dispParams, out childServer, out excepInfo, System.IntPtr.Zero);
            // A nonzero HRESULT is handed with the filled EXCEPINFO to DispatchInvokeError, so
            // childServer is only used after a zero result.
            if ((invokeResult != 0)) {
                Elrevia.Vcl.Units.ComObj.DispatchInvokeError(invokeResult, excepInfo);
            }
            this.SetAppServer(((IAppServer)(childServer)));
        }
        
        /// <summary>
        /// Disconnecting only drops the child server reference; the parent connection stays open.
        /// </summary>
        protected internal override void DoDisconnect() {
            this.SetAppServer(null);
        }
        
        /// <summary>
        /// Counts as connected only when AppServer is not a null variant and also supports
        /// IDispatch; the flag is built as 0 or 1 and then turned into a bool.
        /// </summary>
        protected internal override bool GetConnected() {
            int connectedFlag;
            if (((Elrevia.Vcl.Units.Variants.VarIsNull(this.AppServer) 
                        || !(this.AppServer is IDispatch)))) {
                connectedFlag = 0;
            }
            else {
                connectedFlag = 1;
            }
            return (connectedFlag != 0);
        }
        
        /// <summary>
        /// After base handling, a removal of the current parent clears ParentConnection through its
        /// setter, which unregisters this client.
        /// </summary>
        protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
            base.Notification(AComponent, Operation);
            if (((Operation == TOperation.opRemove) 
                        && object.Equals(AComponent, this.ParentConnection))) {
                this.ParentConnection = null;
            }
        }
        
        public TSharedConnection(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
        
        /// <summary>
        /// The Disposed_ flag makes repeat calls do nothing. The parent link is cleared before
        /// base.Destroy so the parent no longer holds a callback into this object while it tears
        /// down.
        /// </summary>
        public override void Destroy() {
            if (!this.Disposed_) {
                this.ParentConnection = null;
                base.Destroy();
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Sets Connected to true first. If AppServer is then set, it is returned wrapped in a
        /// TDispatchAppServer over its IDispatch/IAppServerDisp view; otherwise the result stays
        /// null.
        /// </summary>
        public override IAppServer GetServer() {
            base.Connected = true;
            IAppServer server = default(IAppServer);
            if ((this.AppServer != null)) {
                // The as-casts yield null rather than throw if AppServer lacks these interfaces,
                // so the wrapper can receive null.
                server = new TDispatchAppServer(((object)(this.AppServer) as IDispatch) as IAppServerDisp);
            }
            return server;
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public TDispatchConnection ParentConnection {
            get {
                return FParentConnection;
            }
            set {
                this.SetParentConnection(value);
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public string ChildName {
            get {
                return FChildName;
            }
            set {
                FChildName = value;
            }
        }
        
        /// <summary>
        /// Synchronized locks on this instance, so each event accessor pair below runs one call at
        /// a time per object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_AfterConnect() {
            return base.AfterConnect;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_AfterConnect(TNotifyEvent Value) {
            base.AfterConnect = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_AfterDisconnect() {
            return base.AfterDisconnect;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_AfterDisconnect(TNotifyEvent Value) {
            base.AfterDisconnect = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeConnect() {
            return base.BeforeConnect;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_BeforeConnect(TNotifyEvent Value) {
            base.BeforeConnect = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeDisconnect() {
            return base.BeforeDisconnect;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_BeforeDisconnect(TNotifyEvent Value) {
            base.BeforeDisconnect = Value;
        }
        
        /// <summary>
        /// Runs the MConnect static constructor first, as TDCOMConnection does, so shared unit
        /// state exists before any TSharedConnection is used.
        /// </summary>
        static TSharedConnection() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.MConnect).TypeHandle);
        }
    }
}
namespace Elrevia.Vcl.Units {
    using System;
    
    
    public sealed class ObjBrkr {
        
        /// <summary>
        /// The listed types' static constructors run in this order before Initialize;
        /// RunClassConstructor does nothing for a type already initialized.
        /// </summary>
        static ObjBrkr() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MConnect).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MidConst).TypeHandle);
            ObjBrkr.Initialize();
        }
        
        /// <summary>
        /// Empty hook called last by the static constructor.
        /// </summary>
        public static void Initialize() {
        }
        
        private class UnitTypes {
            
            private Elrevia.Vcl.EBrokerException EBrokerException;
            
            private Elrevia.Vcl.TServerItem TServerItem;
            
            private Elrevia.Vcl.TServerCollection TServerCollection;
        }
    }
    
    public sealed class TConnect {
        
        /// <summary>
        /// Forces these types' static constructors to run in the listed order before
        /// TConnect.Initialize.
        /// </summary>
        static TConnect() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DSIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Midas).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBClient).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Provider).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MidConst).TypeHandle);
            TConnect.Initialize();
        }
        
        public static void Initialize() {
        }
        
        private class UnitTypes {
            
            private Elrevia.Vcl.TLocalConnection TLocalConnection;
        }
    }
    
    public sealed class MConnect {
        
        public static System.Guid IID_IUnknown;
        
        /// <summary>
        /// The field is set first, then dependent types are initialized in order, and Initialize
        /// runs last.
        /// </summary>
        static MConnect() {
            IID_IUnknown = new System.Guid("00020400-0000-0000-C000-000000000046");
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComObj).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Midas).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBClient).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Provider).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DSIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Registry).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MidConst).TypeHandle);
            MConnect.Initialize();
        }
        
        /// <summary>
        /// Clears List, then adds one ProgID per class in the category given by the GUID literal.
        /// RegCheck, when its check against "" is nonzero, names a registry value that must read
        /// "1" for a class to be kept. A successful CoCreateInstance enumerates through
        /// ICatInformation; a failed one falls back to walking registry CLSID subkeys.
        /// </summary>
        public static void GetMIDASAppServerList(Elrevia.Vcl.TStringList List, [System.Runtime.InteropServices.InAttribute()] string RegCheck) {
            List.Clear();
            System.Text.StringBuilder keyName;
            int keyIndex;
            int createResult;
            Elrevia.Vcl.IEnumGUID classEnum;
            uint fetched;
            Elrevia.Vcl.ICatInformation catInformation;
            int valueSize = default(int);
            uint clsidKey;
            string path;
            System.Text.StringBuilder valueData;
            // One-slot array used both as the category filter and as the out slot each enumerated
            // class ID is written into.
            System.Guid[] categories = new System.Guid[1];
            object instance;
            createResult = ActiveX.CoCreateInstance(new System.Guid("0002E005-0000-0000-C000-000000000046"), null, 1, new System.Guid("0002E013-0000-0000-C000-000000000046"), out instance);
            catInformation = instance as Elrevia.Vcl.ICatInformation;
            // Masking with int.MinValue tests the HRESULT's top bit; a clear bit is COM success,
            // so the category object is used only then.
            if (((createResult & int.MinValue) == 0)) {
                categories[0] = new System.Guid("{13E85B3C-9508-11D2-AB63-00C04FA35CFA}");
                catInformation.EnumClassesOfCategories(1, categories, 0, null, out classEnum);
                // Next returns zero while it delivers the requested element, so the loop ends when
                // the enumerator has nothing left.
                while ((classEnum.Next(1, out categories[0], out fetched) == 0)) {
                    if ((Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(RegCheck, "") != 0)) {
                        path = ("CLSID\\" 
                                    + (categories[0].ToString() + "\\"));
                        // Classes whose RegCheck value under their CLSID key does not compare
                        // equal to "1" are skipped.
                        if ((Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ComObj.GetRegStringValue(path, RegCheck, 2147483648), "1") != 0)) {
                            continue;
                        }
                    }
                    List.Add(ComObj.ClassIDToProgID(categories[0]));
                }
            }
            else {
                // A nonzero Win32 return means the key could not be opened, in which case nothing
                // is added to List.
                if ((Windows.RegOpenKey(2147483648, "CLSID", out clsidKey) == 0)) {
                    try {
                        keyIndex = 0;
                        valueData = new System.Text.StringBuilder(256);
                        keyName = new System.Text.StringBuilder(256);
                        // keyIndex advances by one on every path through the body, including each
                        // continue, so each subkey is visited once and the loop stops when
                        // RegEnumKey returns nonzero.
                        while ((Windows.RegEnumKey(clsidKey, ((uint)(keyIndex)), keyName, ((uint)(keyName.Capacity))) == 0)) {
                            object[] formatArgs = new object[2];
                            formatArgs[0] = keyName.ToString();
                            formatArgs[1] = "{13E85B3C-9508-11D2-AB63-00C04FA35CFA}";
                            // Builds "<subkey>\Implemented Categories\<category GUID>"; if
                            // querying that path fails, the class does not implement the category
                            // and is skipped.
                            path = SysUtils.Format("%s\\Implemented Categories\\%s", formatArgs);
                            if ((Windows.RegQueryValue(clsidKey, path, null, ref valueSize) != 0)) {
                                keyIndex = (keyIndex + 1);
                                continue;
                            }
                            if ((Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(RegCheck, "") != 0)) {
                                valueSize = 256;
                                // valueSize is reset to the buffer capacity before the query
                                // because the call uses it as input size and overwrites it with
                                // the returned length.
                                if ((Windows.RegQueryValueEx(clsidKey, RegCheck, System.IntPtr.Zero, System.IntPtr.Zero, valueData, ref valueSize) == 0)) {
                                    path = valueData.ToString();
                                }
                                else {
                                    path = "";
                                }
                                if ((Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ComObj.GetRegStringValue(path, RegCheck, 2147483648), "1") != 0)) {
                                    keyIndex = (keyIndex + 1);
                                    continue;
                                }
                            }
                            string classIdText = keyName.ToString();
                            // The subkey name is parsed as the class ID and converted to a ProgID
                            // for the list.
                            System.Guid classId = new System.Guid(classIdText);
                            List.Add(ComObj.ClassIDToProgID(classId));
                            keyIndex = (keyIndex + 1);
                        }
                    }
                    finally {
                        // The finally block closes the CLSID key even if parsing or
                        // ClassIDToProgID throws partway through the scan.
                        Windows.RegCloseKey(clsidKey);
                    }
                }
            }
        }
        
        public static void Initialize() {
        }
        
        private class UnitTypes {
            
            private Elrevia.Vcl.IDispatch IDispatch;
            
            private Elrevia.Vcl.TDispatchConnection TDispatchConnection;
            
            private Elrevia.Vcl.TCOMConnection TCOMConnection;
            
            private Elrevia.Vcl.TDCOMConnection TDCOMConnection;
            
            private Elrevia.Vcl.TSharedConnection TSharedConnection;
        }
    }
    
    internal sealed partial class ActiveX {
        
        /// <summary>
        /// The first GUID is marshaled by reference through LPStruct and the second by value.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("ole32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode, EntryPoint="IsEqualGUID")]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern bool IsEqualGUID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] System.Guid guid1, System.Guid guid2);
        
        /// <summary>
        /// Returns the HRESULT as an int instead of throwing; callers test it, as
        /// GetMIDASAppServerList does with its sign-bit check before using pv.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("ole32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode, EntryPoint="CoCreateInstance")]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        [return: Elrevia.Vcl.HRESULT()]
        internal static extern int CoCreateInstance([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] System.Guid clsid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object unkOuter, int dwClsContext, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] System.Guid iid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out object pv);
        
        /// <summary>
        /// The returned ProgID is a raw native string pointer in pszProgID, left for the caller to
        /// read and free.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("ole32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode, EntryPoint="ProgIDFromCLSID")]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        [return: Elrevia.Vcl.HRESULT()]
        internal static extern int ProgIDFromCLSID([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] System.Guid clsid, out System.IntPtr pszProgID);
        
        [System.Runtime.InteropServices.DllImportAttribute("ole32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode, EntryPoint="CLSIDFromProgID")]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        [return: Elrevia.Vcl.HRESULT()]
        internal static extern int CLSIDFromProgID(System.IntPtr pszProgID, out System.Guid clsid);
        
        static ActiveX() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            ActiveX.Initialize();
        }
        
        internal static void Initialize() {
        }
        
        private class UnitTypes {
            
            private System.Guid TIID;
            
            private System.Guid TCLSID;
            
            private System.Guid FMTID;
            
            private System.Guid TFmtID;
            
            private System.IntPtr PSafeArray;
            
            private Elrevia.Vcl.tagDISPPARAMS TDispParams;
            
            private Elrevia.Vcl.tagDISPPARAMS DISPPARAMS;
            
            private Elrevia.Vcl.tagEXCEPINFO TExcepInfo;
            
            private Elrevia.Vcl.tagEXCEPINFO EXCEPINFO;
        }
    }
    
    internal sealed partial class Windows {
        
        /// <summary>
        /// SetLastError lets callers read the Win32 error through Marshal.GetLastWin32Error after a
        /// failure, as with the registry imports below.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="RegCloseKey", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int RegCloseKey([Elrevia.Vcl.HKEY()] uint hKey);
        
        /// <summary>
        /// cbName gives the buffer size of lpName; a zero return means a subkey name was written
        /// for dwIndex.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegEnumKey", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int RegEnumKey([Elrevia.Vcl.HKEY()] uint hKey, uint dwIndex, System.Text.StringBuilder lpName, uint cbName);
        
        [System.Runtime.InteropServices.DllImportAttribute("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegOpenKey", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int RegOpenKey([Elrevia.Vcl.HKEY()] uint hKey, string lpSubKey, [Elrevia.Vcl.HKEY()] out uint phkResult);
        
        /// <summary>
        /// Called with a null lpValue, only to check whether the subkey exists; lpcbValue receives
        /// the size.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegQueryValue", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int RegQueryValue([Elrevia.Vcl.HKEY()] uint hKey, string lpSubKey, System.Text.StringBuilder lpValue, ref int lpcbValue);
        
        /// <summary>
        /// lpData is marshaled both ways so the native call can fill the StringBuilder; lpcbData
        /// carries the buffer size in and the data size out.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegQueryValueEx", SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        internal static extern int RegQueryValueEx([Elrevia.Vcl.HKEY()] uint hKey, string lpValueName, System.IntPtr lpReserved, System.IntPtr lpType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.Text.StringBuilder lpData, ref int lpcbData);
        
        static Windows() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            Windows.Initialize();
        }
        
        internal static void Initialize() {
        }
        
        private class UnitTypes {
            
            private System.IntPtr PSID;
            
            private System.IntPtr PSECURITY_DESCRIPTOR;
            
            private System.IntPtr FARPROC;
            
            private System.IntPtr TFarProc;
            
            private System.IntPtr PROC_22;
            
            private System.IntPtr ENUMRESTYPEPROC;
            
            private System.IntPtr ENUMRESNAMEPROC;
            
            private System.IntPtr ENUMRESLANGPROC;
            
            private System.IntPtr TWinTrustSubject;
            
            private System.IntPtr HDEVNOTIFY;
        }
    }
}

namespace Elrevia.Vcl {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Declared as a pure dispatch interface with PreserveSig on every method, so each call returns
    /// its HRESULT as an int and callers must check it themselves.
    /// </summary>
    [ComImport()]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDispatch {
        
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT()]
        int GetTypeInfoCount(out int Count);
        
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT()]
        int GetTypeInfo(int Index, int LocaleID, [MarshalAs(UnmanagedType.Interface)] out object TypeInfo);
        
        /// <summary>
        /// Names is passed by reference as one string, so only NameCount 1 matches this
        /// declaration, and DispIDs receives a single ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT()]
        int GetIDsOfNames([MarshalAs(UnmanagedType.LPStruct)] System.Guid IID, [In()] ref string Names, int NameCount, int LocaleID, out int DispIDs);
        
        /// <summary>
        /// VarResult receives the invoked member's value. ExcepInfo is filled for the caller to
        /// pass to an error handler when the returned HRESULT is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT()]
        int Invoke(int DispID, [MarshalAs(UnmanagedType.LPStruct)] System.Guid IID, int LocaleID, ushort Flags, ref tagDISPPARAMS Params, out object VarResult, out tagEXCEPINFO ExcepInfo, IntPtr ArgErr);
    }
}
