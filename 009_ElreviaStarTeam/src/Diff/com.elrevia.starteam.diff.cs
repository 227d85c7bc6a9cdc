/*
 * Wraps the diff types of com.quavavio.diff so .NET callers can build edit lists, read single
 * edits and produce HTML diff reports from files or text writers. Each wrapper keeps the Java
 * object in m_impl and forwards calls to it, and most calls turn any java.lang.Throwable into a
 * .NET exception through JSharp.Wrapper.Wrap. Implicit conversion operators hand the Java object
 * back when a wrapper is passed to the Java API, and static Wrap methods go the other way, mapping
 * null to null. EditList hands out its changes as an EditCollection, which wraps elements into
 * Edit objects on each read and rebuilds a raw array only when its Modified flag is set. Edit,
 * EditList and HTMLInterleavedDiffWriter call SDKWrapper.Init from their static constructors
 * before they are first used.
 */
namespace Elrevia.StarTeam.Diff {
    using System;
    using com.quavavio.diff;
    using java.io;
    using Elrevia.StarTeam.Util;
    using Elrevia.StarTeam.Util.JSharp;
    using JSharp = Elrevia.StarTeam.Util.JSharp;
    
    /// <summary> A single edit change between a source and a target sequence. </summary>
    public class Edit : IWrapper {
        /// <summary>
        /// Set by either constructor and read by every property; nothing is cached in the wrapper,
        /// so each property read goes to the Java edit.
        /// </summary>
        private com.quavavio.diff.Edit m_impl = null;
        
        /// <summary> Constructor intended for wrapping 
        /// an existing instance of Edit. 
        /// </summary>
        public Edit(com.quavavio.diff.Edit impl) {
            // Stores impl as given, with no null check; Wrap is the entry point that turns a null
            // impl into a null wrapper instead of a wrapper around null.
            m_impl = impl;
        }
        
        /// <summary> Construct a Wrapper instance from an implementation object. </summary>
        public static Edit Wrap(com.quavavio.diff.Edit impl) {
            // Each call creates a fresh wrapper, so two wrappers of one Java edit are distinct
            // objects that still compare equal through Equals.
            return impl != null ? new Edit(impl) : null;
        }
        
        /// <summary> Get the wrapped instance of com.quavavio.diff.Edit. </summary>
        object IWrapper.Unwrap() {
            // The explicit interface implementation keeps Unwrap off the public surface of Edit,
            // so only code that sees the object as IWrapper reaches the raw edit this way.
            return m_impl;
        }
        
        public override string ToString() {
            return m_impl.ToString();
        }
        
        public override bool Equals(Object obj) {
            Edit other = obj as Edit;
            // The cast on other runs the implicit operator below, so the comparison is made
            // between the two Java edits; a null or non-Edit argument yields false before m_impl
            // is touched.
            return null != other && m_impl.Equals((com.quavavio.diff.Edit) other);
        }
        
        public override int GetHashCode() {
            // Delegates to the Java object so the hash code agrees with Equals, which also
            // compares the wrapped objects.
            return m_impl.GetHashCode();
        }

        public static implicit operator com.quavavio.diff.Edit(Edit arg) {
            // Lets an Edit be passed wherever the Java API expects its own Edit; a null wrapper
            // converts to null rather than throwing.
            return arg != null ? arg.m_impl : null;
        }

        static Edit() {
          // Runs once, before the first instance is made or any static member such as UNCHANGED is
          // read, so the SDK is set up before any Java edit is touched.
          SDKWrapper.Init();
        }
    
        /// <summary>
        /// The four action codes are plain ints: UNCHANGED 0, INSERT 1, DELETE 2, REPLACE 3; each
        /// getter returns its literal.
        /// </summary>
        public static int UNCHANGED { get {
                try {
                    return 0;
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        public static int INSERT { get {
                try {
                    return 1;
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        public static int DELETE { get {
                try {
                    return 2;
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        public static int REPLACE { get {
                try {
                    return 3;
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        public Edit(int eAction, int nStartSource, int nEndSource, int nStartTarget, int nEndTarget) {
            // Passes the action code and the start and end positions in source and target straight
            // to the Java constructor with no range checks here; unlike the properties, this
            // constructor has no try block, so a Throwable from it reaches the caller unconverted.
            m_impl = new com.quavavio.diff.Edit(eAction, nStartSource, nEndSource, nStartTarget, nEndTarget);}
        
        public int SourceChanges { get {
                try {
                    // Reads getSourceChanges; NumSourceChanges below reads a separately named
                    // accessor, getNumSourceChanges, and the wrapper does not derive one from the
                    // other.
                    return m_impl.getSourceChanges();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        public int EndSource { get {
                try {
                    // EndSource and StartSource read the Java edit's endSource and startSource
                    // accessors on every access, so they always reflect the Java object.
                    return m_impl.endSource();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        public int StartSource { get {
                try {
                    return m_impl.startSource();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        public int NumTargetChanges { get {
                try {
                    // The target-side counterpart of NumSourceChanges, read from
                    // getNumTargetChanges.
                    return m_impl.getNumTargetChanges();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        public int Action { get {
                try {
                    // Returned as a plain int, not an enum, so UNCHANGED, INSERT, DELETE and
                    // REPLACE above are the named values available on this side.
                    return m_impl.getAction();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        public int TargetChanges { get {
                try {
                    // The target-side counterpart of SourceChanges, read from getTargetChanges.
                    return m_impl.getTargetChanges();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        public int EndTarget { get {
                try {
                    // EndTarget and StartTarget mirror EndSource and StartSource for the target
                    // sequence.
                    return m_impl.endTarget();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        public int NumSourceChanges { get {
                try {
                    return m_impl.getNumSourceChanges();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        public int StartTarget { get {
                try {
                    return m_impl.startTarget();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
    }

    /// <summary>  A collection of Edit instances. </summary>
    public class EditCollection : ArrayAdapter, IWrapper
    {
        /// <summary>  The wrapped instance. </summary>
        private com.quavavio.diff.Edit[] m_impl = EditCollection.EMPTY;
        
        /// <summary>  The empty instance. </summary>
        private static com.quavavio.diff.Edit[] EMPTY = new com.quavavio.diff.Edit[0];
        
        /// <summary>  Initializes a new instance of this class. </summary>
        public EditCollection() : base() {}
        
        /// <summary> Initializes a new instance of this class, 
        ///    wrapping the specified array. 
        /// </summary>
        public EditCollection(com.quavavio.diff.Edit[] impl) {
            // A null array leaves m_impl at the shared EMPTY array, so the collection starts with
            // zero elements instead of failing when its length is read.
            if (impl != null) m_impl = impl;
        }
        
        /// <summary> Initializes a new instance of this class, 
        ///    wrapping the specified EditCollection. 
        /// </summary>
        public EditCollection(EditCollection collection) : base((System.Collections.IEnumerable)collection) {}
        
        /// <summary> Initializes a new instance of this class, 
        ///    wrapping the specified Edit[]. 
        /// </summary>
        public EditCollection(Edit[] array) : base((System.Collections.IEnumerable)array) {}

        /// <summary> Construct a Wrapper instance from an implementation object. </summary>
        public static EditCollection Wrap(com.quavavio.diff.Edit[] impl) {
            // A non-null array is stored without copying, so _GetImplElementAt reads the caller's
            // array directly; null stays null, as with Edit.Wrap.
            return (impl != null) ? new EditCollection(impl) : null; }
        
        protected override int _GetImplElementCount() {
            // Overrides the ArrayAdapter hook with the length of the raw array, for example 3 for
            // a three-edit array, or 0 when m_impl is still EMPTY.
            return m_impl.Length;
        }
        
        protected override Object _GetImplElementAt(int i) {
            // Each call builds a new Edit around m_impl[i], so repeated reads of one index give
            // different wrapper objects that are equal only through Edit.Equals; a null slot reads
            // as null.
            return Edit.Wrap(m_impl[i]); }
        
        protected override Object _GetValidElement(Object obj) {
            // The cast makes any object that is not an Edit fail with InvalidCastException; null
            // passes through as null.
            return (Edit)(obj);
        }
        
        /// <summary> Gets the wrapped Edit[]. </summary>
        Object IWrapper.Unwrap() {
            // CLR 1.1 workaround: cast, rather than call Unwrap
            return (com.quavavio.diff.Edit[])this;
        }
        
        /// <summary>
        /// Converts to the raw array for the Java API. When Modified is set, the array is rebuilt
        /// from the current elements and Modified is cleared, so the next conversion returns the
        /// cached array without rebuilding. Example: with Modified set and Count 3, a new
        /// three-slot array is filled from indices 0 to 2, replaces m_impl and is returned again by
        /// later conversions until Modified is set once more.
        /// </summary>
        public static implicit operator com.quavavio.diff.Edit[](EditCollection arg) {
            if (arg.Modified) {
                arg.m_impl = new com.quavavio.diff.Edit[arg.Count];
                // arg[i] uses the typed indexer, and the cast to the Java type runs Edit's
                // implicit operator, which turns a null element into a null slot.
                for (int i = 0; i < arg.Count; i++) arg.m_impl[i] = (com.quavavio.diff.Edit)arg[i];
                arg.Modified = false; }
            // The returned array is m_impl itself, not a copy, so writes to it change what later
            // conversions and _GetImplElementAt see.
            return arg.m_impl; }
        
        public static implicit operator Edit[](EditCollection arg) {
            // Unlike the raw conversion, this allocates a new array of Count wrappers on every
            // call, so callers may change it without touching the collection.
            Edit[] array = new Edit[arg.Count];
            arg.CopyTo(array, 0); return array; }

        public void CopyTo(Edit[] array, int index) {
            // CLR 1.1 workaround: cast, rather than call CopyTo directly
			System.Collections.ICollection baseObj = this;
			 
			// Goes through the ICollection interface to reach the base implementation; index is
			// the first slot written, so array needs at least index plus Count slots.
			baseObj.CopyTo(array, index); // CLR 1.1
        }
        
        public Edit this[int index] {
            // GetAt returns object, so this cast throws if the base hands back anything other than
            // an Edit or null.
            get {return (Edit)GetAt(index);}
            // Writes go through the base SetAt; this setter adds no check of its own.
            set {SetAt(index, value);
        }}
        
        public int Add(Edit value) {
            // CLR 1.1 workaround: cast, rather than call base method
			System.Collections.IList baseObj = this;
			 
			// Returns the position the base IList assigns to the new element.
			return baseObj.Add(value); // CLR 1.1
        }
        
        public bool Contains(Edit value) {
            // CLR 1.1 workaround: cast, rather than call base method
			System.Collections.IList baseObj = this;
			 
			return baseObj.Contains(value); // CLR 1.1
        }
        
        public int IndexOf(Edit value) {
            // CLR 1.1 workaround: cast, rather than call base method
			System.Collections.IList baseObj = this;
			 
			return baseObj.IndexOf(value); // CLR 1.1
        }
        
        public void Insert(int index, Edit value) {
            // CLR 1.1 workaround: cast, rather than call base method
			System.Collections.IList baseObj = this;
			 
			baseObj.Insert(index, value); // CLR 1.1
        }
        
        public void Remove(Edit value) {
            // CLR 1.1 workaround: cast, rather than call base method
			System.Collections.IList baseObj = this;
			 
			baseObj.Remove(value); // CLR 1.1
        }
        
        /// <summary>
        /// Hides the base Append only to return this typed as EditCollection, so calls can be
        /// chained, for example a.Append(b).Reverse().
        /// </summary>
        public new EditCollection Append(EditCollection collection) {
            base.Append(collection);
            return this; }
        
        /// <summary>
        /// Same chaining as the collection overload, for a plain Edit array.
        /// </summary>
        public new EditCollection Append(Edit[] array) {
            base.Append(array);
            return this; }

        public new EditCollection Sort(System.Collections.IComparer comparer) {
            // The comparer is handed to the base unchanged; the collection itself is returned for
            // chaining.
            base.Sort(comparer);
            return this; }
        
        public new EditCollection Reverse() {
            // Returns this after the base reverse, so the result can be chained like Append and
            // Sort.
            base.Reverse();
            return this; }
    }

    /// <summary> Represents a series of edit changes. </summary>
    public class EditList : IWrapper {
        /// <summary>
        /// Holds the Java edit list; the default constructor creates a fresh one, while the
        /// wrapping constructor keeps the instance the caller passed, so changes through either
        /// reference reach the same list.
        /// </summary>
        private com.quavavio.diff.EditList m_impl = null;
        
        /// <summary> Constructor intended for wrapping 
        /// an existing instance of EditList. 
        /// </summary>
        public EditList(com.quavavio.diff.EditList impl) {
            m_impl = impl;
        }
        
        /// <summary> Construct a Wrapper instance from an implementation object. </summary>
        public static EditList Wrap(com.quavavio.diff.EditList impl) {
            // Null maps to null; any other impl gets a new wrapper on each call.
            return impl != null ? new EditList(impl) : null;
        }
        
        /// <summary> Get the wrapped instance of com.quavavio.diff.EditList. </summary>
        object IWrapper.Unwrap() {
            return m_impl;
        }
        
        public override string ToString() {
            return m_impl.ToString();
        }
        
        public override bool Equals(Object obj) {
            EditList other = obj as EditList;
            // The cast on other runs the implicit operator, so two wrappers are equal when their
            // Java lists are equal; null or a non-EditList gives false.
            return null != other && m_impl.Equals((com.quavavio.diff.EditList) other);
        }
        
        public override int GetHashCode() {
            return m_impl.GetHashCode();
        }

        public static implicit operator com.quavavio.diff.EditList(EditList arg) {
            return arg != null ? arg.m_impl : null;
        }

        static EditList() {
          // Runs before the first EditList is made, so the SDK is ready before the Java list is
          // created in the default constructor.
          SDKWrapper.Init();
        }
    
        public EditList() {
            // Starts an empty Java list owned by this wrapper; there is no try block here, so a
            // Throwable from the Java constructor is not converted.
            m_impl = new com.quavavio.diff.EditList();}
        
        /// <summary> Adds an edit change to this list. </summary>
        public virtual void AddChange(Edit change) {
            try {
                // The cast unwraps change through Edit's implicit operator, so a null change is
                // handed to the Java list as null instead of failing here.
                m_impl.addChange((com.quavavio.diff.Edit)change);
            } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } 
        }
        
        /// <summary> Returns the number of edits. </summary>
        public int Length { get {
                try {
                    // Read from the Java list on each access, so it reflects edits added through
                    // AddChange or directly on the wrapped object.
                    return m_impl.length();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        /// <summary> Returns the edit changes. </summary>
        public EditCollection Changes { get {
                try {
                    // Every read wraps the array from getChanges in a new EditCollection, so two
                    // reads give two distinct collection objects; a null array gives null.
                    return EditCollection.Wrap(m_impl.getChanges());
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
    }

    /// <summary> Performs the core diff and writes the output
    ///    as HTML in a format similar to the native diff.
    /// </summary>
    public class HTMLDiffWriter : EditListWriter {
        /// <summary>
        /// Typed reference to the same writer passed to the EditListWriter base, so the
        /// HTML-specific properties below can call it without casts.
        /// </summary>
        private com.quavavio.diff.HTMLDiffWriter m_impl = null;
        
        /// <summary> Constructor intended for wrapping 
        /// an existing instance of HTMLDiffWriter. 
        /// </summary>
        public HTMLDiffWriter(com.quavavio.diff.HTMLDiffWriter impl)
         : base(impl) {
            // Stores impl as given, with no null check, after handing it to the base; Wrap is the
            // null-aware entry point.
            m_impl = impl;
        }
        
        /// <summary> Construct a Wrapper instance from an implementation object. </summary>
        public static HTMLDiffWriter Wrap(com.quavavio.diff.HTMLDiffWriter impl) {
            return impl != null ? new HTMLDiffWriter(impl) : null;
        }
        
        public static implicit operator com.quavavio.diff.HTMLDiffWriter(HTMLDiffWriter arg) {
            // Returns the Java writer for API calls; a null wrapper converts to null.
            return arg != null ? arg.m_impl : null;
        }
        
        /// <summary>
        /// Reports the constant 4; SpacesPerTab below reads the writer's current setting, which
        /// this wrapper does not tie to this value.
        /// </summary>
        public static int DEFAULT_SPACES_PER_TAB { get {
                try {
                    return 4;
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } } }
        
        /// <summary>
        /// The sequences are unwrapped by their implicit casts and the FileInfo is adapted by
        /// FileAdapter before the Java writer is built; chaining to the wrapping constructor makes
        /// the base and m_impl share that one instance.
        /// </summary>
        public HTMLDiffWriter(ParsedCharSequence source, ParsedCharSequence target, System.IO.FileInfo output)
         : this(new com.quavavio.diff.HTMLDiffWriter((com.quavavio.diff.ParsedCharSequence)source, (com.quavavio.diff.ParsedCharSequence)target, new FileAdapter(output))) {}
        
        /// <summary>
        /// Same as the file overload, but output goes through a WriterAdapter around the
        /// TextWriter.
        /// </summary>
        public HTMLDiffWriter(ParsedCharSequence source, ParsedCharSequence target, System.IO.TextWriter output)
         : this(new com.quavavio.diff.HTMLDiffWriter((com.quavavio.diff.ParsedCharSequence)source, (com.quavavio.diff.ParsedCharSequence)target, (WriterAdapter)new WriterAdapter(output))) {}
        
        public static void SimpleDiff(System.IO.FileInfo source, System.IO.FileInfo target, System.IO.FileInfo output) {
            try {
                // One-shot path: adapts all three files and runs the Java simpleDiff without
                // creating a wrapper, so none of this wrapper's property settings apply to it.
                com.quavavio.diff.HTMLDiffWriter.simpleDiff(new FileAdapter(source), new FileAdapter(target), new FileAdapter(output));
            } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } 
        }
        
        /// <summary>
        /// Each property below is a get and set pair forwarding to the Java writer's accessor of
        /// the same name, with Throwables converted on both paths; nothing is stored here, so a
        /// value read back is whatever the Java writer holds.
        /// </summary>
        public bool NavigateOnEveryChangedLine { 
            get {
                try {
                    return m_impl.getNavigateOnEveryChangedLine();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setNavigateOnEveryChangedLine(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        /// <summary>
        /// One of several Goto...HTML strings, alongside prev, next, last, top, bottom and blank;
        /// each is set and read independently through its own Java accessor.
        /// </summary>
        public string GotoFirstDiffHTML { 
            get {
                try {
                    return m_impl.getGotoFirstDiffHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setGotoFirstDiffHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        /// <summary>
        /// CRHTML has a companion LFHTML further down; each forwards to its own Java accessor and
        /// setting one leaves the other unchanged.
        /// </summary>
        public string CRHTML { 
            get {
                try {
                    return m_impl.getCRHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setCRHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        /// <summary>
        /// A flag read and written on the Java writer; the wrapper keeps no copy of it.
        /// </summary>
        public bool ShowLineNumbers { 
            get {
                try {
                    return m_impl.getShowLineNumbers();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setShowLineNumbers(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string GotoPrevDiffHTML { 
            get {
                try {
                    return m_impl.getGotoPrevDiffHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setGotoPrevDiffHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        /// <summary>
        /// SourceFileHTML and SourceFileURL are separate settings, as are TargetFileHTML and
        /// TargetFileURL; setting one of a pair does not change the other here.
        /// </summary>
        public string SourceFileHTML { 
            get {
                try {
                    return m_impl.getSourceFileHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setSourceFileHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        /// <summary>
        /// One of four symbol strings whose names parallel the Edit action codes: unchanged, added,
        /// deleted and replaced; each is forwarded on its own.
        /// </summary>
        public string UnchangedSymbolHTML { 
            get {
                try {
                    return m_impl.getUnchangedSymbolHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setUnchangedSymbolHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        /// <summary>
        /// Passed as a plain string; no URL parsing or validation happens in this wrapper.
        /// </summary>
        public string StyleSheetURL { 
            get {
                try {
                    return m_impl.getStyleSheetURL();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setStyleSheetURL(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        /// <summary>
        /// A flag forwarded to the Java writer; how it interacts with NumContextLines is decided
        /// there, not here.
        /// </summary>
        public bool ShowUnchangedLines { 
            get {
                try {
                    return m_impl.getShowUnchangedLines();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setShowUnchangedLines(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string PageTitle { 
            get {
                try {
                    return m_impl.getPageTitle();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setPageTitle(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        /// <summary>
        /// Forwarded unchanged, like StyleSheetURL; the wrapper does not relate the two.
        /// </summary>
        public bool EmbedDefaultStyles { 
            get {
                try {
                    return m_impl.getEmbedDefaultStyles();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setEmbedDefaultStyles(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string TargetFileURL { 
            get {
                try {
                    return m_impl.getTargetFileURL();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setTargetFileURL(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string ApplicationFooterHTML { 
            get {
                try {
                    return m_impl.getApplicationFooterHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setApplicationFooterHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string DeletedSymbolHTML { 
            get {
                try {
                    return m_impl.getDeletedSymbolHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setDeletedSymbolHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        /// <summary>
        /// Any int is forwarded, including zero or negative values; range handling is left to the
        /// Java writer.
        /// </summary>
        public int NumContextLines { 
            get {
                try {
                    return m_impl.getNumContextLines();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setNumContextLines(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string GotoBlankHTML { 
            get {
                try {
                    return m_impl.getGotoBlankHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setGotoBlankHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string SourceFileURL { 
            get {
                try {
                    return m_impl.getSourceFileURL();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setSourceFileURL(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string GotoNextDiffHTML { 
            get {
                try {
                    return m_impl.getGotoNextDiffHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setGotoNextDiffHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string ApplicationHeaderHTML { 
            get {
                try {
                    return m_impl.getApplicationHeaderHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setApplicationHeaderHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        /// <summary>
        /// A separate flag from the InlineDeleteMarkHTML and InlineInsertMarkHTML strings; the
        /// wrapper sets each independently.
        /// </summary>
        public bool ShowInlineDiffs { 
            get {
                try {
                    return m_impl.getShowInlineDiffs();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setShowInlineDiffs(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string ReplacedSymbolHTML { 
            get {
                try {
                    return m_impl.getReplacedSymbolHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setReplacedSymbolHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string PageBaseURL { 
            get {
                try {
                    return m_impl.getPageBaseURL();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setPageBaseURL(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string AddedSymbolHTML { 
            get {
                try {
                    return m_impl.getAddedSymbolHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setAddedSymbolHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public bool ShowEOLs { 
            get {
                try {
                    return m_impl.getShowEOLs();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setShowEOLs(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string GotoTopHTML { 
            get {
                try {
                    return m_impl.getGotoTopHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setGotoTopHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string GotoBottomHTML { 
            get {
                try {
                    return m_impl.getGotoBottomHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setGotoBottomHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        /// <summary>
        /// Like NumContextLines, the int is forwarded unchecked; DEFAULT_SPACES_PER_TAB is only a
        /// reported constant.
        /// </summary>
        public int SpacesPerTab { 
            get {
                try {
                    return m_impl.getSpacesPerTab();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setSpacesPerTab(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string LFHTML { 
            get {
                try {
                    return m_impl.getLFHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setLFHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string InlineDeleteMarkHTML { 
            get {
                try {
                    return m_impl.getInlineDeleteMarkHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setInlineDeleteMarkHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string InlineInsertMarkHTML { 
            get {
                try {
                    return m_impl.getInlineInsertMarkHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setInlineInsertMarkHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string TargetFileHTML { 
            get {
                try {
                    return m_impl.getTargetFileHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setTargetFileHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
        
        public string GotoLastDiffHTML { 
            get {
                try {
                    return m_impl.getGotoLastDiffHTML();
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } }
        
            set {
                try {
                    m_impl.setGotoLastDiffHTML(value);
                } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); }
            }
        }
    }

    /// <summary> An HTML diff writer that interleaves the source and
    ///    target into one HTML document.
    /// </summary>
    public class HTMLInterleavedDiffWriter : IWrapper {
        /// <summary>
        /// Holds the Java writer; unlike HTMLDiffWriter this class has no EditListWriter base and
        /// exposes no settings, only construction, Unwrap and the static Diff helpers.
        /// </summary>
        private com.quavavio.diff.HTMLInterleavedDiffWriter m_impl = null;
        
        /// <summary> Constructor intended for wrapping 
        /// an existing instance of HTMLInterleavedDiffWriter. 
        /// </summary>
        public HTMLInterleavedDiffWriter(com.quavavio.diff.HTMLInterleavedDiffWriter impl) {
            m_impl = impl;
        }
        
        /// <summary> Construct a Wrapper instance from an implementation object. </summary>
        public static HTMLInterleavedDiffWriter Wrap(com.quavavio.diff.HTMLInterleavedDiffWriter impl) {
            // Null maps to null; any other impl gets a new wrapper on each call.
            return impl != null ? new HTMLInterleavedDiffWriter(impl) : null;
        }
        
        /// <summary> Get the wrapped instance of com.quavavio.diff.HTMLInterleavedDiffWriter. </summary>
        object IWrapper.Unwrap() {
            return m_impl;
        }
        
        public override string ToString() {
            return m_impl.ToString();
        }
        
        public override bool Equals(Object obj) {
            HTMLInterleavedDiffWriter other = obj as HTMLInterleavedDiffWriter;
            // The cast on other runs the implicit operator, so equality is decided by the two Java
            // writers.
            return null != other && m_impl.Equals((com.quavavio.diff.HTMLInterleavedDiffWriter) other);
        }
        
        public override int GetHashCode() {
            return m_impl.GetHashCode();
        }

        public static implicit operator com.quavavio.diff.HTMLInterleavedDiffWriter(HTMLInterleavedDiffWriter arg) {
            return arg != null ? arg.m_impl : null;
        }

        static HTMLInterleavedDiffWriter() {
          // Also runs before the static Diff methods, since calling a static member triggers the
          // static constructor.
          SDKWrapper.Init();
        }
    
        public HTMLInterleavedDiffWriter(ParsedCharSequence source, ParsedCharSequence target, System.IO.FileInfo output) {
            // Builds the Java writer straight into m_impl rather than chaining to the wrapping
            // constructor; the sequences are unwrapped by their casts and the output file is
            // adapted by FileAdapter.
            m_impl = new com.quavavio.diff.HTMLInterleavedDiffWriter((com.quavavio.diff.ParsedCharSequence)source, (com.quavavio.diff.ParsedCharSequence)target, new FileAdapter(output));}
        
        public HTMLInterleavedDiffWriter(ParsedCharSequence source, ParsedCharSequence target, System.IO.TextWriter output) {
            // Same as the file overload, but output goes through a WriterAdapter around the
            // TextWriter.
            m_impl = new com.quavavio.diff.HTMLInterleavedDiffWriter((com.quavavio.diff.ParsedCharSequence)source, (com.quavavio.diff.ParsedCharSequence)target, new WriterAdapter(output));}
        
        public static void Diff(System.IO.FileInfo source, System.IO.FileInfo target, System.IO.FileInfo output) {
            try {
                // The simplest overload: all three files are adapted and no comparison options are
                // passed to the Java diff.
                com.quavavio.diff.HTMLInterleavedDiffWriter.diff(new FileAdapter(source), new FileAdapter(target), new FileAdapter(output));
            } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } 
        }
        
        public static void Diff(System.IO.FileInfo source, System.IO.FileInfo target, int compareFlags, System.IO.FileInfo output) {
            try {
                // compareFlags is forwarded as a raw int with no check here; what its bits select
                // is decided by the Java diff.
                com.quavavio.diff.HTMLInterleavedDiffWriter.diff(new FileAdapter(source), new FileAdapter(target), compareFlags, new FileAdapter(output));
            } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } 
        }
        
        public static void Diff(System.IO.FileInfo source, System.IO.FileInfo target, DiffCompare compare, System.IO.FileInfo output) {
            try {
                // The .NET DiffCompare is wrapped in a DiffCompareAdapter and cast to the Java
                // DiffCompare type, so a .NET comparison object can be used where the Java diff
                // expects its own.
                com.quavavio.diff.HTMLInterleavedDiffWriter.diff(new FileAdapter(source), new FileAdapter(target), (com.quavavio.diff.DiffCompare)new DiffCompareAdapter(compare), new FileAdapter(output));
            } catch(java.lang.Throwable ex) { throw JSharp.Wrapper.Wrap(ex); } 
        }
    }

}
