/*
 * Wraps SDK account, user, user-event and security-log-ID objects from the com.quavavio.starteam
 * package in .NET classes that keep the SDK object in m_impl and forward their members to it.
 * Calls that reach into the SDK run inside a try block that turns any java.lang.Throwable into a
 * .NET exception through Wrapper.Wrap. The single-object wrappers turn back into their SDK type
 * through implicit operators, and their Wrap methods map null to null, so null passes through in
 * both directions. The two collection classes build on ArrayAdapter: they show an SDK array as a
 * list of wrappers made on demand, and rebuild the SDK array from their elements only when the
 * Modified flag is set.
 */
namespace Elrevia.StarTeam {
    
    
    /// <summary>
    /// Holds one SDK UserAccount and keeps no other state, so every property read or write and
    /// every action goes straight to that SDK object and shows its current values.
    /// </summary>
    public class UserAccount : Elrevia.StarTeam.Util.JSharp.IWrapper {
        
        /// <summary>
        /// Stays null until a constructor runs; the constructor taking an SDK object stores what it
        /// is given, and Wrap is the route that turns a null SDK object into a null wrapper
        /// instead.
        /// </summary>
        private com.quavavio.starteam.UserAccount m_impl =  null;
        
        /// <summary>
        /// Calls SDKWrapper.Init once before the type is first used, so the SDK layer is set up
        /// before any UserAccount is built or any static member is read.
        /// </summary>
        static UserAccount() {
            SDKWrapper.Init();
        }
        
        public UserAccount(com.quavavio.starteam.UserAccount impl) {
            m_impl = impl;
        }
        
        /// <summary>
        /// Maps null to null rather than to a wrapper around null, so callers can pass SDK results
        /// straight through. Each non-null call builds a new wrapper, so two wrappers of one SDK
        /// object are different references that still compare equal through Equals.
        /// </summary>
        public static UserAccount Wrap(com.quavavio.starteam.UserAccount impl) {
            if ((impl != null)) {
                return new UserAccount(impl);
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Explicit interface member, reachable only through an IWrapper reference; it hands back
        /// the same SDK object that every member forwards to.
        /// </summary>
        object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap() {
            return m_impl;
        }
        
        public override string ToString() {
            return (m_impl.ToString());
        }
        
        /// <summary>
        /// Compares the wrapped SDK objects: the cast of b to the SDK type goes through the
        /// implicit operator below. Two wrappers are equal when their SDK objects are, and a null
        /// argument, a raw SDK object or any other type gives false.
        /// </summary>
        public override bool Equals(object obj) {
            UserAccount b = (obj as UserAccount);
            return ((b != null) 
                        && ((m_impl.Equals(((com.quavavio.starteam.UserAccount)(b)))) == true));
        }
        
        /// <summary>
        /// Uses the wrapped object's hash so that it agrees with Equals: wrappers whose SDK objects
        /// are equal hash alike.
        /// </summary>
        public override int GetHashCode() {
            return (m_impl.GetHashCode());
        }
        
        /// <summary>
        /// Lets a wrapper be passed where the SDK type is expected; a null wrapper becomes a null
        /// SDK reference. Equals, IsEqualTo and the collection's conversion operator depend on this
        /// conversion.
        /// </summary>
        public static implicit operator com.quavavio.starteam.UserAccount(UserAccount arg) {
            if ((arg != null)) {
                return arg.m_impl;
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Status codes 0 through 4, one for each name; each getter returns a fixed literal.
        /// </summary>
        public static int STATUS_NORMAL {
            get {
                try {
                    return 0;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public static int STATUS_LOCKED_OUT {
            get {
                try {
                    return 1;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public static int STATUS_SUSPENDED {
            get {
                try {
                    return 2;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public static int STATUS_PASSWORD_CHANGE_REQUIRED {
            get {
                try {
                    return 3;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public static int STATUS_PASSWORD_CHANGE_NOTIFIED {
            get {
                try {
                    return 4;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        /// <summary>
        /// Policy codes 0 through 2, one for each name.
        /// </summary>
        public static int POLICY_ALWAYS {
            get {
                try {
                    return 0;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public static int POLICY_STANDARD {
            get {
                try {
                    return 1;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public static int POLICY_CUSTOM {
            get {
                try {
                    return 2;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        /// <summary>
        /// Day codes in week order, from 0 for Sunday up to 6 for Saturday.
        /// </summary>
        public static int DAY_SUNDAY {
            get {
                try {
                    return 0;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public static int DAY_MONDAY {
            get {
                try {
                    return 1;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public static int DAY_TUESDAY {
            get {
                try {
                    return 2;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public static int DAY_WEDNESDAY {
            get {
                try {
                    return 3;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public static int DAY_THURSDAY {
            get {
                try {
                    return 4;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public static int DAY_FRIDAY {
            get {
                try {
                    return 5;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public static int DAY_SATURDAY {
            get {
                try {
                    return 6;
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        /// <summary>
        /// Creates a new SDK account tied to the given server; the cast of server to the SDK Server
        /// type goes through the Server wrapper's own conversion.
        /// </summary>
        public UserAccount(Server server) {
            m_impl = new com.quavavio.starteam.UserAccount(((com.quavavio.starteam.Server)(server)));
        }
        
        /// <summary>
        /// Clones through the SDK object's System.ICloneable interface and wraps the result with
        /// the general Wrapper.Wrap, so the result type is decided there, while Copy wraps its
        /// result with UserAccount.Wrap.
        /// </summary>
        public virtual object Clone() {
            try {
                // Any java.lang.Throwable raised by the SDK call is converted by Wrapper.Wrap into
                // a .NET exception and thrown; each method and property of this class from here on
                // repeats this pattern, so .NET callers don't see Java exception types.
                return (Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(((System.ICloneable)m_impl).Clone()));
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        /// <summary>
        /// The argument goes through the implicit operator, so a null account reaches the SDK as
        /// null; unlike Equals, the result is whatever the SDK's isEqualTo decides.
        /// </summary>
        public virtual bool IsEqualTo(UserAccount account) {
            try {
                return (m_impl.isEqualTo(((com.quavavio.starteam.UserAccount)(account))));
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        /// <summary>
        /// ForceLogoff and the six actions after it (ForcePasswordChange, Suspend, Reactivate,
        /// Unlock, Remove, Update) each make a single SDK call on the wrapped account and return
        /// nothing; what they do and when they fail is up to the SDK, and failures arrive as
        /// converted exceptions.
        /// </summary>
        public virtual void ForceLogoff() {
            try {
                m_impl.forceLogoff();
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        public virtual void ForcePasswordChange() {
            try {
                m_impl.forcePasswordChange();
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        public virtual void Suspend() {
            try {
                m_impl.suspend();
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        public virtual void Reactivate() {
            try {
                m_impl.reactivate();
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        public virtual void Unlock() {
            try {
                m_impl.unlock();
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        public virtual void Remove() {
            try {
                m_impl.remove();
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        /// <summary>
        /// The setters in this class write to the SDK object directly and the wrapper keeps no copy
        /// of any value, so nothing has to be flushed from the wrapper before this call.
        /// </summary>
        public virtual void Update() {
            try {
                m_impl.update();
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        /// <summary>
        /// The group wrapper is converted to its SDK object by a cast that relies on GroupAccount's
        /// own conversion.
        /// </summary>
        public virtual void RemoveFromGroupAccount(GroupAccount groupAccount) {
            try {
                m_impl.removeFromGroupAccount(((com.quavavio.starteam.GroupAccount)(groupAccount)));
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        /// <summary>
        /// Same conversion of the group argument as in RemoveFromGroupAccount.
        /// </summary>
        public virtual void AddToGroupAccount(GroupAccount groupAccount) {
            try {
                m_impl.addToGroupAccount(((com.quavavio.starteam.GroupAccount)(groupAccount)));
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        /// <summary>
        /// Passes a day code and two start/end pairs through unchanged; this wrapper checks neither
        /// range nor order, so any check is the SDK's. The four Get...Time getters below take the
        /// same day code and each return one value.
        /// </summary>
        public virtual void SetAccessTimes(int dayOfWeek, int start1, int end1, int start2, int end2) {
            try {
                m_impl.setAccessTimes(dayOfWeek, start1, end1, start2, end2);
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        public virtual int GetAccessEndTime2(int dayOfWeek) {
            try {
                return (m_impl.getAccessEndTime2(dayOfWeek));
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        public virtual int GetAccessEndTime1(int dayOfWeek) {
            try {
                return (m_impl.getAccessEndTime1(dayOfWeek));
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        public virtual int GetAccessStartTime2(int dayOfWeek) {
            try {
                return (m_impl.getAccessStartTime2(dayOfWeek));
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        public virtual int GetAccessStartTime1(int dayOfWeek) {
            try {
                return (m_impl.getAccessStartTime1(dayOfWeek));
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        /// <summary>
        /// Wraps the SDK copy with the typed UserAccount.Wrap, so the result is a UserAccount and a
        /// null copy becomes null.
        /// </summary>
        public virtual UserAccount Copy() {
            try {
                return (Wrap(m_impl.copy()));
            }
            catch (java.lang.Throwable e) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        
        /// <summary>
        /// Reads and writes a plain int on the SDK object; the wrapper does not check the value
        /// against the STATUS_ codes above.
        /// </summary>
        public int AccountStatus {
            get {
                try {
                    return (m_impl.getAccountStatus());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setAccountStatus(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        /// <summary>
        /// Same plain int pass-through as AccountStatus; no check against the POLICY_ codes happens
        /// here.
        /// </summary>
        public int AccessPolicy {
            get {
                try {
                    return (m_impl.getAccessPolicy());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setAccessPolicy(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        /// <summary>
        /// Read-only values are fetched from the SDK on every read; nothing is cached, so two reads
        /// can differ if the SDK object changed between them.
        /// </summary>
        public int LogOnCount {
            get {
                try {
                    return (m_impl.getLogOnCount());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        /// <summary>
        /// FindByID and CompareByID in the collection below use this value for lookup and ordering.
        /// </summary>
        public int ID {
            get {
                try {
                    return (m_impl.getID());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public int PolicyTimeZoneShift {
            get {
                try {
                    return (m_impl.getPolicyTimeZoneShift());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setPolicyTimeZoneShift(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public string VoiceMailNumber {
            get {
                try {
                    return (m_impl.getVoiceMailNumber());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setVoiceMailNumber(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        /// <summary>
        /// Write-only: there is no getter, so a value set here cannot be read back through this
        /// wrapper.
        /// </summary>
        public string Password {
            set {
                try {
                    m_impl.setPassword(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public string FaxNumber {
            get {
                try {
                    return (m_impl.getFaxNumber());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setFaxNumber(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public bool IsNew {
            get {
                try {
                    return (m_impl.isNew());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public bool ValidateThroughDirectoryService {
            get {
                try {
                    return (m_impl.getValidateThroughDirectoryService());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setValidateThroughDirectoryService(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public string PhoneNumber {
            get {
                try {
                    return (m_impl.getPhoneNumber());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setPhoneNumber(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public string PostalAddress {
            get {
                try {
                    return (m_impl.getPostalAddress());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setPostalAddress(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public string LogOnName {
            get {
                try {
                    return (m_impl.getLogOnName());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setLogOnName(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public string Name {
            get {
                try {
                    return (m_impl.getName());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setName(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        /// <summary>
        /// Wraps the SDK group array in a new GroupAccountCollection on each read, so two reads
        /// never return the same collection object.
        /// </summary>
        public GroupAccountCollection GroupAccounts {
            get {
                try {
                    return (GroupAccountCollection.Wrap(m_impl.getGroupAccounts()));
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public string PagerNumber {
            get {
                try {
                    return (m_impl.getPagerNumber());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setPagerNumber(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public string EmailAddress {
            get {
                try {
                    return (m_impl.getEmailAddress());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setEmailAddress(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public bool HasFixedLicense {
            get {
                try {
                    return (m_impl.getHasFixedLicense());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setHasFixedLicense(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public string[] Workstations {
            get {
                try {
                    return (m_impl.getWorkstations());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        
        public string DistinguishedName {
            get {
                try {
                    return (m_impl.getDistinguishedName());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setDistinguishedName(value);
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
    }
    
    /// <summary>
    /// List of UserAccount wrappers built on ArrayAdapter. Built from an SDK array, it keeps that
    /// array in m_impl and gives the base its count and elements through the _GetImpl overrides.
    /// Built from wrappers, it passes them to the base and leaves m_impl empty until the conversion
    /// to an SDK array rebuilds it. The find and sort helpers scan or reorder the wrapped elements.
    /// </summary>
    public class UserAccountCollection : Elrevia.StarTeam.Util.ArrayAdapter, Elrevia.StarTeam.Util.JSharp.IWrapper {
        
        /// <summary>
        /// Starts as the shared empty array, so _GetImplElementCount returns 0 instead of reading
        /// Length on null when no SDK array was given.
        /// </summary>
        private com.quavavio.starteam.UserAccount[] m_impl = UserAccountCollection.EMPTY;
        
        /// <summary>
        /// One zero-length array shared by all instances; it has no slots that could be written.
        /// </summary>
        private static com.quavavio.starteam.UserAccount[] EMPTY ={  };
        
        public UserAccountCollection() {
        }
        
        /// <summary>
        /// A null SDK array leaves m_impl at EMPTY, so this constructor gives an empty collection,
        /// while Wrap returns null for the same input.
        /// </summary>
        public UserAccountCollection(com.quavavio.starteam.UserAccount[] impl) {
            if ((impl != null)) {
                m_impl = impl;
            }
        }
        
        /// <summary>
        /// Passes the other collection's elements to the ArrayAdapter base as an IEnumerable;
        /// m_impl stays EMPTY, and an SDK array for these elements exists only after the conversion
        /// operator rebuilds it.
        /// </summary>
        public UserAccountCollection(UserAccountCollection collection) : 
                base(((System.Collections.IEnumerable)(collection))) {
        }
        
        public UserAccountCollection(UserAccount[] array) : 
                base(((System.Collections.IEnumerable)(array))) {
        }
        
        public static UserAccountCollection Wrap(com.quavavio.starteam.UserAccount[] impl) {
            if ((impl != null)) {
                return new UserAccountCollection(impl);
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Length of the SDK array behind the collection; 0 for EMPTY.
        /// </summary>
        protected override int _GetImplElementCount() {
            return m_impl.Length;
        }
        
        /// <summary>
        /// Wraps element i on each call, so repeated reads of one index give new wrapper objects
        /// that still compare equal; a null SDK entry comes back as null.
        /// </summary>
        protected override object _GetImplElementAt(int i) {
            return UserAccount.Wrap(m_impl[i]);
        }
        
        /// <summary>
        /// Casts an incoming object to UserAccount, so an object of another type throws
        /// InvalidCastException, while null casts to null and passes.
        /// </summary>
        protected override object _GetValidElement(object obj) {
            return ((UserAccount)(obj));
        }
        
        /// <summary>
        /// Goes through the implicit operator below, so unwrapping also brings m_impl up to date
        /// with any edits made through the list.
        /// </summary>
        object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap() {
            return ((com.quavavio.starteam.UserAccount[])(this));
        }
        
        /// <summary>
        /// When Modified is set, rebuilds m_impl from the current elements, converting each wrapper
        /// back to its SDK object through UserAccount's implicit operator, then clears the flag so
        /// later conversions reuse that array. Example: with Modified set and Count 4, a new
        /// four-slot array is filled at indexes 0 to 3; a second conversion with no edits in
        /// between returns that same array.
        /// </summary>
        public static implicit operator com.quavavio.starteam.UserAccount[](UserAccountCollection arg) {
            if (arg.Modified) {
                arg.m_impl = new com.quavavio.starteam.UserAccount[(((int)(arg.Count)))];
                for (int i = 0; (i < arg.Count); i = (i + 1)) {
                    arg.m_impl[i] = ((com.quavavio.starteam.UserAccount)(arg[i]));
                }
                arg.Modified = false;
            }
            return arg.m_impl;
        }
        
        /// <summary>
        /// Allocates a new wrapper array of Count slots on each call and fills it from index 0
        /// through CopyTo.
        /// </summary>
        public static implicit operator UserAccount[](UserAccountCollection arg) {
            UserAccount[] array = new UserAccount[(((int)(arg.Count)))];
            arg.CopyTo(array, 0);
            return array;
        }
        
        public void CopyTo(UserAccount[] array, int index) {
            ((System.Collections.ICollection)(this)).CopyTo(array, index);
        }
        
        /// <summary>
        /// Typed indexer over the base GetAt and SetAt; the getter casts the stored object back to
        /// UserAccount.
        /// </summary>
        public UserAccount this[int index] {
            get {
                return ((UserAccount)(GetAt(index)));
            }
            set {
                SetAt(index, value);
            }
        }
        
        /// <summary>
        /// The typed Add, Contains, IndexOf, Insert and Remove only forward to the base IList
        /// members; Add returns whatever index the base reports.
        /// </summary>
        public int Add(UserAccount value) {
            return ((System.Collections.IList)(this)).Add(value);
        }
        
        public bool Contains(UserAccount value) {
            return ((System.Collections.IList)(this)).Contains(value);
        }
        
        public int IndexOf(UserAccount value) {
            return ((System.Collections.IList)(this)).IndexOf(value);
        }
        
        public void Insert(int index, UserAccount value) {
            ((System.Collections.IList)(this)).Insert(index, value);
        }
        
        public void Remove(UserAccount value) {
            ((System.Collections.IList)(this)).Remove(value);
        }
        
        /// <summary>
        /// Append, Sort and Reverse call the base and return this so calls can be chained, for
        /// example collection.Append(other).SortByName(true).
        /// </summary>
        public UserAccountCollection Append(UserAccountCollection collection) {
            base.Append(collection);
            return this;
        }
        
        public UserAccountCollection Append(UserAccount[] array) {
            base.Append(array);
            return this;
        }
        
        public UserAccountCollection Sort(System.Collections.IComparer comparer) {
            base.Sort(comparer);
            return this;
        }
        
        public UserAccountCollection Reverse() {
            base.Reverse();
            return this;
        }
        
        /// <summary>
        /// Orders accounts by ascending ID from the difference of the two IDs: IDs 3 and 7 give -4,
        /// so 3 sorts first; equal IDs give 0. Both objects must be non-null UserAccount wrappers,
        /// since the casts and ID reads are done without checks.
        /// </summary>
        private class CompareByID : System.Collections.IComparer {
            
            public int Compare(object x, object y) {
                int idX = ((UserAccount)(x)).ID;
                int idY = ((UserAccount)(y)).ID;
                return (idX - idY);
            }
        }
        
        /// <summary>
        /// Linear scan in the current list order that returns the first element whose ID matches,
        /// or null if none does; with duplicate IDs the earliest one wins, so sorting first can
        /// change which duplicate is found. Each ID read is a call into the SDK.
        /// </summary>
        public UserAccount FindByID(int id) {
            System.Collections.IEnumerator i = this.GetEnumerator();
            for (
            ; i.MoveNext(); 
            ) {
                UserAccount element = ((UserAccount)(i.Current));
                if ((element.ID == id)) {
                    return element;
                }
            }
            return null;
        }
        
        public UserAccountCollection SortByID() {
            this.Sort(new UserAccountCollection.CompareByID());
            return this;
        }
        
        /// <summary>
        /// Orders by Name with String.Compare under the current culture; a null name sorts before
        /// any non-null name and two null names compare equal. m_bIgnoreCase turns on
        /// case-insensitive comparison.
        /// </summary>
        private class CompareByName : System.Collections.IComparer {
            
            private bool m_bIgnoreCase =  false;
            
            public CompareByName(bool bIgnoreCase) {
                m_bIgnoreCase = bIgnoreCase;
            }
            
            public int Compare(object x, object y) {
                string nameX = ((UserAccount)(x)).Name;
                string nameY = ((UserAccount)(y)).Name;
                return System.String.Compare(nameX, nameY, m_bIgnoreCase);
            }
        }
        
        /// <summary>
        /// Returns the first element whose Name compares as 0 with name, or null. Example: with
        /// bIgnoreCase true, "admin" matches "Admin"; with false it does not. A null name matches
        /// an element whose Name is also null.
        /// </summary>
        public UserAccount FindByName(string name, bool bIgnoreCase) {
            System.Collections.IEnumerator i = this.GetEnumerator();
            for (
            ; i.MoveNext(); 
            ) {
                UserAccount element = ((UserAccount)(i.Current));
                if ((System.String.Compare(element.Name, name, bIgnoreCase) == 0)) {
                    return element;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Name lookup through this indexer is always case-sensitive; call FindByName with true to
        /// ignore case.
        /// </summary>
        public UserAccount this[string name] {
            get {
                return FindByName(name, false);
            }
        }
        
        /// <summary>
        /// Sorts in place with CompareByName and returns this, so the collection's own order
        /// changes.
        /// </summary>
        public UserAccountCollection SortByName(bool bIgnoreCase) {
            this.Sort(new UserAccountCollection.CompareByName(bIgnoreCase));
            return this;
        }
    }
    
    /// <summary>
    /// Same design as UserAccountCollection, but over SDK User arrays and User wrappers: the SDK
    /// array backs the list until edits set Modified, and the conversion operator rebuilds it from
    /// the wrappers.
    /// </summary>
    public class UserCollection : Elrevia.StarTeam.Util.ArrayAdapter, Elrevia.StarTeam.Util.JSharp.IWrapper {
        
        /// <summary>
        /// Starts as the shared empty array, so the count hook returns 0 when no SDK array was
        /// given.
        /// </summary>
        private com.quavavio.starteam.User[] m_impl = UserCollection.EMPTY;
        
        private static com.quavavio.starteam.User[] EMPTY ={  };
        
        public UserCollection() {
        }
        
        /// <summary>
        /// A null SDK array leaves m_impl at EMPTY and gives an empty collection; Wrap returns null
        /// instead.
        /// </summary>
        public UserCollection(com.quavavio.starteam.User[] impl) {
            if ((impl != null)) {
                m_impl = impl;
            }
        }
        
        /// <summary>
        /// Elements from another collection or a wrapper array go to the base; m_impl stays EMPTY
        /// until the SDK array is rebuilt.
        /// </summary>
        public UserCollection(UserCollection collection) : 
                base(((System.Collections.IEnumerable)(collection))) {
        }
        
        public UserCollection(User[] array) : 
                base(((System.Collections.IEnumerable)(array))) {
        }
        
        public static UserCollection Wrap(com.quavavio.starteam.User[] impl) {
            if ((impl != null)) {
                return new UserCollection(impl);
            }
            else {
                return null;
            }
        }
        
        protected override int _GetImplElementCount() {
            return m_impl.Length;
        }
        
        /// <summary>
        /// Makes a new User wrapper through User.Wrap on each call.
        /// </summary>
        protected override object _GetImplElementAt(int i) {
            return User.Wrap(m_impl[i]);
        }
        
        /// <summary>
        /// A non-User object fails the cast with InvalidCastException; null passes.
        /// </summary>
        protected override object _GetValidElement(object obj) {
            return ((User)(obj));
        }
        
        object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap() {
            return ((com.quavavio.starteam.User[])(this));
        }
        
        /// <summary>
        /// When Modified is set, refills m_impl from the wrappers, converting each back to its SDK
        /// User by the cast, then clears the flag; without edits the same SDK array is returned
        /// each time.
        /// </summary>
        public static implicit operator com.quavavio.starteam.User[](UserCollection arg) {
            if (arg.Modified) {
                arg.m_impl = new com.quavavio.starteam.User[(((int)(arg.Count)))];
                for (int i = 0; (i < arg.Count); i = (i + 1)) {
                    arg.m_impl[i] = ((com.quavavio.starteam.User)(arg[i]));
                }
                arg.Modified = false;
            }
            return arg.m_impl;
        }
        
        /// <summary>
        /// Builds a new User array of Count slots on each call and fills it from index 0.
        /// </summary>
        public static implicit operator User[](UserCollection arg) {
            User[] array = new User[(((int)(arg.Count)))];
            arg.CopyTo(array, 0);
            return array;
        }
        
        public void CopyTo(User[] array, int index) {
            ((System.Collections.ICollection)(this)).CopyTo(array, index);
        }
        
        public User this[int index] {
            get {
                return ((User)(GetAt(index)));
            }
            set {
                SetAt(index, value);
            }
        }
        
        public int Add(User value) {
            return ((System.Collections.IList)(this)).Add(value);
        }
        
        public bool Contains(User value) {
            return ((System.Collections.IList)(this)).Contains(value);
        }
        
        public int IndexOf(User value) {
            return ((System.Collections.IList)(this)).IndexOf(value);
        }
        
        public void Insert(int index, User value) {
            ((System.Collections.IList)(this)).Insert(index, value);
        }
        
        public void Remove(User value) {
            ((System.Collections.IList)(this)).Remove(value);
        }
        
        public UserCollection Append(UserCollection collection) {
            base.Append(collection);
            return this;
        }
        
        public UserCollection Append(User[] array) {
            base.Append(array);
            return this;
        }
        
        public UserCollection Sort(System.Collections.IComparer comparer) {
            base.Sort(comparer);
            return this;
        }
        
        public UserCollection Reverse() {
            base.Reverse();
            return this;
        }
        
        /// <summary>
        /// Ascending order by the difference of the IDs: IDs 10 and 4 give 6, so 4 sorts first.
        /// </summary>
        private class CompareByID : System.Collections.IComparer {
            
            public int Compare(object x, object y) {
                int idX = ((User)(x)).ID;
                int idY = ((User)(y)).ID;
                return (idX - idY);
            }
        }
        
        /// <summary>
        /// First element in current order with a matching ID, or null; with duplicate IDs, list
        /// order decides which one is returned.
        /// </summary>
        public User FindByID(int id) {
            System.Collections.IEnumerator i = this.GetEnumerator();
            for (
            ; i.MoveNext(); 
            ) {
                User element = ((User)(i.Current));
                if ((element.ID == id)) {
                    return element;
                }
            }
            return null;
        }
        
        public UserCollection SortByID() {
            this.Sort(new UserCollection.CompareByID());
            return this;
        }
        
        /// <summary>
        /// Name order through String.Compare under the current culture, with a null name sorting
        /// first and case ignored when m_bIgnoreCase is true.
        /// </summary>
        private class CompareByName : System.Collections.IComparer {
            
            private bool m_bIgnoreCase =  false;
            
            public CompareByName(bool bIgnoreCase) {
                m_bIgnoreCase = bIgnoreCase;
            }
            
            public int Compare(object x, object y) {
                string nameX = ((User)(x)).Name;
                string nameY = ((User)(y)).Name;
                return System.String.Compare(nameX, nameY, m_bIgnoreCase);
            }
        }
        
        /// <summary>
        /// Returns the first element whose Name compares as 0 with name, or null if none does.
        /// </summary>
        public User FindByName(string name, bool bIgnoreCase) {
            System.Collections.IEnumerator i = this.GetEnumerator();
            for (
            ; i.MoveNext(); 
            ) {
                User element = ((User)(i.Current));
                if ((System.String.Compare(element.Name, name, bIgnoreCase) == 0)) {
                    return element;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Always case-sensitive, since it passes false to FindByName.
        /// </summary>
        public User this[string name] {
            get {
                return FindByName(name, false);
            }
        }
        
        /// <summary>
        /// Sorts in place by name and returns this for chaining.
        /// </summary>
        public UserCollection SortByName(bool bIgnoreCase) {
            this.Sort(new UserCollection.CompareByName(bIgnoreCase));
            return this;
        }
    }
    
    /// <summary>
    /// Event-argument wrapper around an SDK UserEvent, created only inside this assembly. Unlike
    /// the other wrappers here, its Unwrap is public and its Equals accepts raw SDK objects as well
    /// as wrappers.
    /// </summary>
    public class UserEventArgs : System.EventArgs, Elrevia.StarTeam.Util.JSharp.IWrapper {
        
        private com.quavavio.starteam.UserEvent m_impl =  null;
        
        /// <summary>
        /// Runs SDKWrapper.Init before the type is first used, as the other single-object wrappers
        /// do.
        /// </summary>
        static UserEventArgs() {
            SDKWrapper.Init();
        }
        
        internal UserEventArgs(com.quavavio.starteam.UserEvent impl) {
            m_impl = impl;
        }
        
        public object Unwrap() {
            return m_impl;
        }
        
        public override string ToString() {
            return (m_impl.ToString());
        }
        
        /// <summary>
        /// Unwraps any IWrapper argument first and then lets the SDK event compare itself with the
        /// result, so this wrapper equals both another wrapper of an equal event and the raw event
        /// itself; null is passed to the SDK's Equals unchanged.
        /// </summary>
        public override bool Equals(object obj) {
            return (m_impl.Equals(obj is Elrevia.StarTeam.Util.JSharp.IWrapper ? ((Elrevia.StarTeam.Util.JSharp.IWrapper)obj).Unwrap() : obj));
        }
        
        public override int GetHashCode() {
            return (m_impl.GetHashCode());
        }
        
        public static implicit operator com.quavavio.starteam.UserEvent(UserEventArgs arg) {
            if ((arg != null)) {
                return arg.m_impl;
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Wraps the event's SDK user through User.Wrap on each read, so every read returns a new
        /// wrapper object.
        /// </summary>
        public User User {
            get {
                try {
                    return (Elrevia.StarTeam.User.Wrap(m_impl.getUser()));
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
    }
    
    /// <summary>
    /// Read-only wrapper of an SDK UserGroupSecLogID that exposes only UserGroupID; construction,
    /// Wrap, equality, hashing and conversion follow the same rules as UserAccount.
    /// </summary>
    public class UserGroupSecLogID : Elrevia.StarTeam.Util.JSharp.IWrapper {
        
        private com.quavavio.starteam.UserGroupSecLogID m_impl =  null;
        
        static UserGroupSecLogID() {
            SDKWrapper.Init();
        }
        
        public UserGroupSecLogID(com.quavavio.starteam.UserGroupSecLogID impl) {
            m_impl = impl;
        }
        
        public static UserGroupSecLogID Wrap(com.quavavio.starteam.UserGroupSecLogID impl) {
            if ((impl != null)) {
                return new UserGroupSecLogID(impl);
            }
            else {
                return null;
            }
        }
        
        object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap() {
            return m_impl;
        }
        
        public override string ToString() {
            return (m_impl.ToString());
        }
        
        /// <summary>
        /// Equal only to another UserGroupSecLogID wrapper whose SDK object is equal; a raw SDK
        /// object or null gives false.
        /// </summary>
        public override bool Equals(object obj) {
            UserGroupSecLogID b = (obj as UserGroupSecLogID);
            return ((b != null) 
                        && ((m_impl.Equals(((com.quavavio.starteam.UserGroupSecLogID)(b)))) == true));
        }
        
        public override int GetHashCode() {
            return (m_impl.GetHashCode());
        }
        
        public static implicit operator com.quavavio.starteam.UserGroupSecLogID(UserGroupSecLogID arg) {
            if ((arg != null)) {
                return arg.m_impl;
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Read from the SDK on every access, with any Throwable converted to a .NET exception.
        /// </summary>
        public int UserGroupID {
            get {
                try {
                    return (m_impl.getUserGroupID());
                }
                catch (java.lang.Throwable e) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
    }
}
