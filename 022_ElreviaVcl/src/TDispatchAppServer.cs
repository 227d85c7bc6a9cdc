/*
 * Wraps an IAppServerDisp in an object that implements IAppServer and ISupportErrorInfo by
 * forwarding each call to the wrapped object stored in FAppServer by the constructor. The
 * IDispatch members cast FAppServer to IDispatch and return its HRESULT as is, and the AS_ data
 * methods pass provider names, variants and ref arguments straight through. Error information is
 * reported as supported for one fixed interface GUID. A MetaClass record can also build the
 * wrapper from a dispatch object.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Elrevia.Vcl.MConnect")]
    public partial class TDispatchAppServer : IAppServer, ISupportErrorInfo
    {
        /// <summary>
        /// The cast requires FAppServer to implement IDispatch as well; otherwise it throws
        /// InvalidCastException before the wrapped call is made.
        /// </summary>
        [return: HRESULT]
        internal int GetTypeInfoCount(out int Count) => 
            ((IDispatch) this.FAppServer).GetTypeInfoCount(out Count);

        [return: HRESULT]
        internal int GetTypeInfo(int Index, int LocaleID, out object TypeInfo) => 
            ((IDispatch) this.FAppServer).GetTypeInfo(Index, LocaleID, out TypeInfo);

        [return: HRESULT]
        internal int GetIDsOfNames([MarshalAs(UnmanagedType.LPStruct)] Guid IID, [In] ref string Names, int NameCount, int LocaleID, out int DispIDs) => 
            ((IDispatch) this.FAppServer).GetIDsOfNames(IID, ref Names, NameCount, LocaleID, out DispIDs);

        /// <summary>
        /// VarResult and ExcepInfo are filled by the wrapped dispatch object, and ArgErr is
        /// forwarded as a raw pointer without being read here.
        /// </summary>
        [return: HRESULT]
        internal int Invoke(int DispID, [MarshalAs(UnmanagedType.LPStruct)] Guid IID, int LocaleID, ushort Flags, ref tagDISPPARAMS Params, out object VarResult, out tagEXCEPINFO ExcepInfo, IntPtr ArgErr) => 
            ((IDispatch) this.FAppServer).Invoke(DispID, IID, LocaleID, Flags, ref Params, out VarResult, out ExcepInfo, ArgErr);

        [return: OleVariant]
        internal object AS_ApplyUpdates([In] string ProviderName, [OleVariant] object Delta, int MaxErrors, out int ErrorCount, [OleVariant] ref object OwnerData)
        {
            // An out parameter must be definitely assigned before it can be passed by ref, so
            // ErrorCount is zeroed first; the server then sets the real count, and 0 remains if it
            // leaves it untouched.
            ErrorCount = 0;
            return this.FAppServer.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, ref ErrorCount, ref OwnerData);
        }

        /// <summary>
        /// Params and OwnerData are ref, so any change the server makes to them reaches the caller;
        /// Count and Options are forwarded unchanged.
        /// </summary>
        internal TVarArrayData AS_GetRecords([In] string ProviderName, int Count, out int RecsOut, int Options, [In] string CommandText, [OleVariant] ref object Params, [OleVariant] ref object OwnerData)
        {
            // Zeroed for the same out-to-ref reason as ErrorCount above.
            RecsOut = 0;
            return this.FAppServer.AS_GetRecords(ProviderName, Count, ref RecsOut, Options, CommandText, ref Params, ref OwnerData);
        }

        [return: OleVariant]
        internal object AS_DataRequest([In] string ProviderName, [OleVariant] object Data) => 
            this.FAppServer.AS_DataRequest(ProviderName, Data);

        /// <summary>
        /// Explicit IAppServer members call the internal method of the same name, which calls
        /// FAppServer.
        /// </summary>
        object IAppServer.AS_DataRequest(string ProviderName, object Data)
        {
            return this.AS_DataRequest(ProviderName, Data);
        }

        [return: OleVariant]
        internal object AS_GetProviderNames() => 
            this.FAppServer.AS_GetProviderNames();

        object IAppServer.AS_GetProviderNames()
        {
            return this.AS_GetProviderNames();
        }

        [return: OleVariant]
        internal object AS_GetParams([In] string ProviderName, [OleVariant] ref object OwnerData) => 
            this.FAppServer.AS_GetParams(ProviderName, ref OwnerData);

        [return: OleVariant]
        internal object AS_RowRequest([In] string ProviderName, [OleVariant] object Row, int RequestType, [OleVariant] ref object OwnerData) => 
            this.FAppServer.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);

        internal void AS_Execute([In] string ProviderName, [In] string CommandText, [OleVariant] ref object Params, [OleVariant] ref object OwnerData)
        {
            this.FAppServer.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
        }

        [return: HRESULT]
        internal int InterfaceSupportsErrorInfo(Guid iid)
        {
            // The result follows COM's HRESULT convention: 0 (S_OK) when iid equals the fixed GUID
            // and 1 (S_FALSE) for any other interface, so error information is claimed only for
            // that one.
            return (new Guid("1AEFCC20-7A24-11D2-98B0-C69BEB4B5B6D").Equals(iid) ? 0 : 1);
        }

        int ISupportErrorInfo.InterfaceSupportsErrorInfo(Guid iid)
        {
            return this.InterfaceSupportsErrorInfo(iid);
        }

        /// <summary>
        /// AppServer is stored without a null check, so a null value only surfaces as a
        /// NullReferenceException when a forwarding method runs.
        /// </summary>
        public TDispatchAppServer([In] IAppServerDisp AppServer)
        {
            this.FAppServer = AppServer;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType() => 
            TObjectHelper.ClassType(this);

        [TMethod(4)]
        public static string ClassName(MetaClass Self) => 
            TObjectHelper.ClassName(Self);

        [TMethod(4)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name) => 
            TObjectHelper.ClassNameIs(Self, Name);

        [TMethod(4)]
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self) => 
            TObjectHelper.ClassParent(Self);

        [TMethod(4)]
        public static Type ClassInfo(MetaClass Self) => 
            TObjectHelper.ClassInfo(Self);

        [TMethod(4)]
        public static bool InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass) => 
            TObjectHelper.InheritsFrom(Self, AClass);

        [TMethod(4)]
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName) => 
            TObjectHelper.MethodAddress(Self, AName);

        [TMethod(4)]
        public static string MethodName(MetaClass Self, MemberInfo ACode) => 
            TObjectHelper.MethodName(Self, ACode);

        public object FieldAddress([In] string AName) => 
            TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TDispatchAppServer()
        {
            // Forces the MConnect unit's class constructor to run before this type is used;
            // repeated calls do nothing once it has run.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.MConnect).TypeHandle);
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Class record for TDispatchAppServer; the shared record Instance is created in its class
            /// constructor.
            /// </summary>
            public MetaClass()
            {
                // No FClassParent is set here, unlike the TSimpleObjectBroker record.
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.TDispatchAppServer).TypeHandle;
            }

            static MetaClass()
            {
                // Instance is assigned first, then the outer type's class constructor, and through
                // it the MConnect unit's, is forced to run.
                Instance = new Elrevia.Vcl.TDispatchAppServer.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TDispatchAppServer).TypeHandle);
            }

            /// <summary>
            /// Factory on the class record: builds a wrapper around AppServer through the public
            /// constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307([In] IAppServerDisp AppServer) => 
                new TDispatchAppServer(AppServer);
        }
    }
}
