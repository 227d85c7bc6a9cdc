/*
 * Reads a folder tree from a command stream and applies local directory and status-method
 * overrides to it. It also models a tree of expandable group nodes that count their display lines,
 * and encodes group and sort criteria as bit masks used to order property values. Lastly it holds
 * hive storage settings that are serialized in a fixed field order, with a manager that fetches or
 * stores them through server commands. Callers drive FolderTreeReaderImpl in sequence: start, then
 * readFolder for each folder, with setChildren as needed, then end. The first folder read after
 * start becomes the root, and end writes view-level overrides onto that root and into process-wide
 * status-method defaults. GroupNode keeps parent links set by addChild, so expanding and length
 * increments travel up the tree while collapsing travels down.
 */
namespace com.quavavio.starteam {
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.quavavio.starteam.vts.comm;
    using System;
    using System.ComponentModel;
    
    [JavaFlags(32)]
    internal partial class FolderTreeReaderImpl {
        /// <summary>
        /// Taken from the server's client context in the constructor; doViewOverride and
        /// doFolderOverride skip path overrides while this is null.
        /// </summary>
        private DirectoryOverrides m_dirmap;
        /// <summary>
        /// Client options from StarTeamClientOptions.getDefault(), reloaded in the constructor;
        /// doViewOverride reads the view status method, default status method and central status
        /// directory from it.
        /// </summary>
        private StarTeamClientOptions m_opts;
        private Server m_server;
        /// <summary>
        /// Passed unchanged into every Folder.read call made by readFolder.
        /// </summary>
        private java.util.Hashtable m_folders;
        
        [JavaFlags(0)]
        internal FolderTreeReaderImpl(Server server, View view, 
                java.util.Hashtable folders) {
            // initFields clears both override fields before the constructor assigns them.
            this.initFields();
            this.m_server = server;
            this.m_view = view;
            this.m_folders = folders;
            this.m_dirmap = server.getClientContext().getDirectoryOverrides();
            // The directory overrides are reloaded here so they are current before readFolder
            // consults them through doFolderOverride.
            try {
                this.m_dirmap.reloadIfNeeded();
            }
            catch (java.io.IOException ex) {
                // The override source file path goes into the error message; a null source file is
                // reported through Assert.internalError before that path is read.
                java.io.File sourceFile = this.m_dirmap.getSourceFile();
                if (sourceFile == null) {
                    com.quavavio.util.Assert.internalError("FolderTreeReaderImpl(), I" +
                            "OException, overrides=null");
                }
                object[] args = new object[1];
                args[0] = sourceFile.getPath();
                // The IOException is wrapped as the cause, so callers see only an
                // SDKRuntimeException from construction.
                throw new SDKRuntimeException(Res.formatKey(ResIDs.FAILED_TO_RELOAD_DIRECTORY_OVERRIDES_FMT, args), ex);
            }
            try {
                // A failure to reload the default options also becomes an SDKRuntimeException,
                // with a fixed message and the original exception as cause.
                this.m_opts = StarTeamClientOptions.getDefault();
                this.m_opts.reloadIfNeeded();
            }
            catch (java.io.IOException ex) {
                throw new SDKRuntimeException(Res.getString(ResIDs.FAILED_TO_LOAD_STARTEAM_INI), ex);
            }
        }
        
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void start() {
            // Clearing the root makes the next readFolder call treat its folder as the top of a
            // new tree, so start must come before reading each tree.
            this.m_rootFolder = null;
        }
        
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual Folder readFolder(com.quavavio.starteam.vts.comm.Command cmd) {
            // Each folder is deserialized from cmd with the server, view and shared folder table;
            // the root is recorded from the first folder only.
            Folder folder = Folder.read(cmd, this.m_server, this.m_view, this.m_folders);
            if (this.m_rootFolder == null) {
                this.m_rootFolder = folder;
                // Clearing the parent marks this folder as the top of the tree being read.
                this.m_rootFolder.setParentFolder(null);
            }
            // Folder overrides apply to every folder, root included; end later overwrites the
            // root's alternate path fragment with the view-level value.
            this.doFolderOverride(folder);
            return folder;
        }
        
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void setChildren(Folder parent, Folder[] children) {
            // Child links are set exactly as given; no overrides are applied here.
            parent.setChildren(children);
        }
        
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void end() {
            // end relies on at least one readFolder call since start, because doViewOverride
            // writes to the recorded root.
            this.doViewOverride();
        }
        
        [JavaThrownExceptions("1;java/io/IOException;")]
        private void doViewOverride() {
            // pathOverride stays null when there are no directory overrides or no view properties,
            // and that null is still written to the root, replacing any fragment the folder
            // override set.
            string pathOverride = null;
            OverrideProperties properties;
            if (this.m_dirmap != null) {
                properties = this.m_dirmap.getViewOverrideProperties(this.m_view);
                if (properties != null) {
                    pathOverride = properties.getPathOverride();
                }
            }
            this.m_rootFolder.setAlternatePathFragment(pathOverride);
            // A view without its own status method in the options gets StatusMethod.DEFAULT, so
            // any override set by an earlier read is replaced.
            StatusMethod viewMethod = this.m_opts.getViewStatusMethodOverride(this.m_view);
            if (viewMethod != null) {
                this.m_view.setStatusMethodOverride(viewMethod);
            }
            else {
                this.m_view.setStatusMethodOverride(StatusMethod.DEFAULT);
            }
            // The default status method is set through a static setter, so it affects every view
            // in the process; CENTRAL is used when the options give none.
            StatusMethod defaultMethod = this.m_opts.getDefaultStatusMethod();
            if (defaultMethod == null) {
                defaultMethod = StatusMethod.CENTRAL;
            }
            StatusMethod.setDefaultStatusMethod(defaultMethod);
            string centralDirectory = this.m_opts.getCentralStatusDirectory();
            // The central status directory is only set when the options supply one; otherwise the
            // value set earlier stays in place.
            if (centralDirectory != null) {
                StatusMethod.setCentralStatusDirectory(centralDirectory);
            }
        }
        
        [JavaFlags(4)]
        protected internal virtual void doFolderOverride(Folder folder) {
            // With no directory overrides, folders keep the values Folder.read gave them.
            if (this.m_dirmap == null) {
                return;
            }
            // Folders without override properties are left unchanged; otherwise path fragment,
            // end-of-line, case sensitivity and visibility are all taken from the properties
            // together.
            OverrideProperties properties = this.m_dirmap.getFolderOverrideProperties(folder);
            if (properties != null) {
                folder.setAlternatePathFragment(properties.getPathOverride());
                folder.setFileEOL(properties.getEOLOverride());
                folder.setCaseSensitiveFileNames(properties.getCaseSensitivityOverride());
                // The visibility override is a boxed Boolean and is unboxed with booleanValue
                // before it is passed on.
                folder.setUserVisible(properties.getVisibleOverride().booleanValue());
            }
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never), JavaFlags(32770)]
        private void initFields() {
            // Field defaults are set here and called first from the constructor, before any
            // assignment.
            this.m_dirmap = null;
            this.m_opts = null;
        }
        
        [JavaFlags(32772), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone() {
            // ObjectImpl.clone is called and its result discarded; the returned object is the
            // runtime's shallow field copy.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(32769)]
        public override string ToString() {
            // The string form comes from ObjectImpl.jloToString rather than from any field of this
            // class.
            return ObjectImpl.jloToString(this);
        }
    }

    
    /// <summary>
    /// The GroupNode class is used to build a structured representation of a group node
    ///  (or <em>level</em>). Each group node contains the name of the group node,
    ///  the start of the group (item index) and length (number of items).
    ///  GroupNodes may contain a collection of child (sub) group nodes.
    /// </summary>
    public class GroupNode {
        
        /// <summary>
        /// Reference to child nodes. Empty for a leaf node. </summary>
        private GroupNode[] m_children;
        
        /// <summary>
        /// Flag that indicates if the node is expanded or collapsed. </summary>
        private bool m_bExpanded;
        
        /// <summary>
        /// Item index for this node. </summary>
        private int m_start;
        
        /// <summary>
        /// Length of the node expressed in number of items. </summary>
        private int m_length;
        
        /// <summary>
        /// Name for the node. </summary>
        private string m_name;

        /// <summary>
        /// The parent node. </summary>
        private GroupNode m_parent;
        
        /// <summary>
        /// Constructs a new instance with the specified name, start and length. </summary>
        /// <param name="name"> String value to be associated with <code>this</code>. </param>
        /// <param name="start"> Starting item index for the group represented by <code>
        ///  this</code>. </param>
        /// <param name="length"> Length of the group node represented by <code>this</code>,
        /// expressed in items.
        /// </param>
        public GroupNode(string name, int start, int length) {
            // initFields gives every node an empty children array, so getNumChildren, isLeafNode,
            // setExpanded and getNumVisibleLines can read m_children.Length without null checks.
            this.initFields();
            // Checks run in order: null name, empty name, negative start, negative length; a start
            // or length of zero is accepted.
            if (name == null) {
                com.quavavio.util.Assert.nullArgument("String", "name");
            }
            else if (StringImpl.equals(name, "")) {
                object[] args = new object[1];
                args[0] = name;
                throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.GROUPNODE_REQUIRES_A_VALID_NAME_FMT, args));
            }
            else if (start < 0) {
                object[] args = new object[1];
                args[0] = new java.lang.Integer(start);
                throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.GROUPNODE_STARTING_INDEX_FMT, args));
            }
            else if (length < 0) {
                object[] args = new object[1];
                args[0] = new java.lang.Integer(length);
                throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.GROUPNODE_LENGTH_LESS_THAN_ZERO_FMT, args));
            }

            // Fields are assigned only after every check has passed.
            this.m_name = name;
            this.m_start = start;
            this.m_length = length;
        }
        
        /// <summary>
        /// Gets the name of <code>this</code>. </summary>
        /// <returns> Name of the group node. </returns>
        public virtual string getName() {
            return this.m_name;
        }
        
        /// <summary>
        /// Returns the "depth" of this group node. The depth will be 0 if the group
        /// node is the root level, and progress outward.
        /// </summary>
        public virtual int getDepth() {
            // Depth is found by recursing up the parent chain: a root gives 0, its child 1, a
            // grandchild 2.
            if (this.m_parent == null) {
                return 0;
            }
            return 1 + this.m_parent.getDepth();
        }
        
        /// <summary>
        /// Returns the expanded state of <code>this</code>. </summary>
        /// <returns> True if <code>this</code> is in an expanded state, false otherwise. </returns>
        public virtual bool isExpanded() {
            return this.m_bExpanded;
        }

        /// <summary>
        /// Sets the expanded state of <code>this</code>. When expanding, the parent (if there
        /// is one) is expanded too; when collapsing, all children are collapsed too. </summary>
        /// <param name="bExpand"> If true, <code>this</code> is set to the "open" or expanded state.
        /// If false, <code>this</code> is set to the "closed" or collapsed state. </param>
        public virtual void setExpanded(bool bExpand) {
            // Expanding recurses up to the root, so an expanded node always has expanded
            // ancestors; collapsing recurses down through every descendant. Expanding a grandchild
            // expands its parent and the root; collapsing the root collapses the whole tree.
            this.m_bExpanded = bExpand;
            if (bExpand) {
                if (this.m_parent != null) {
                    this.m_parent.setExpanded(bExpand);
                }
            }
            else {
                // Only collapsing walks the children; expanding a node leaves its children in
                // whatever state they had.
                for (int i = 0; i < this.m_children.Length; ++i) {
                    this.m_children[i].setExpanded(bExpand);
                }
            }
        }

        /// <summary>
        /// Returns the number of children for <code>this</code>. If there are no children,
        /// 0 is returned. </summary>
        /// <returns> Number of children for <code>this</code>. </returns>
        public virtual int getNumChildren() {
            // Zero for a node built by the constructor, since initFields starts it with an empty
            // array.
            return this.m_children.Length;
        }
        
        /// <summary>
        /// Returns the array of child nodes for <code>this</code>. Can be any number of children.
        /// If there are no children, a zero length array is returned. </summary>
        /// <returns> GroupNode [] of child group nodes. </returns>
        public virtual GroupNode[] getChildren() {
            // The live array is returned, not a copy; addChild replaces it with a new array rather
            // than changing this one.
            return this.m_children;
        }
        
        /// <summary>
        /// Returns true if <code>this</code> is a leaf node. A leaf
        /// node is a node that <b> does not </b> have children. That is,
        /// it is the final node in the tree. </summary>
        /// <returns> True if <code>this</code> is a leaf node, false otherwise. </returns>
        public virtual bool isLeafNode() {
            // Leaf status depends only on having no children, not on the node's length.
            return (this.m_children.Length == 0);
        }
        
        /// <summary>
        /// Returns the parent node for <code>this</code>. </summary>
        /// <returns> GroupNode containing the parent of <code>this</code>, or null if
        /// no parent exists. </returns>
        public virtual GroupNode getParent() {
            return this.m_parent;
        }
        
        /// <summary>
        /// Adds a child GroupNode to the list of children contained in <code>this</code>. </summary>
        /// <param name="child"> GroupNode object containing a group node that is a
        /// child of <code>this</code>.
        /// </param>
        /// <exception cref="java.lang.NullPointerException"> thrown if
        /// <pre>child == null</pre> </exception>
        public virtual void addChild(GroupNode child) {
            // The array grows by exactly one on each call, with the old entries copied over, so
            // adding n children copies about n squared over two references in total.
            int count = this.m_children.Length;
            GroupNode[] nodes = new GroupNode[count + 1];
            java.lang.System.arraycopy(this.m_children, 0, nodes, 0, count);
            nodes[count] = child;
            this.m_children = nodes;
            // The parent link set here is what getDepth, setExpanded and increment follow upward;
            // the child's start and length are not changed.
            child.m_parent = this;
        }
        
        /// <summary>
        /// Returns the number of lines needed to display all of the expanded child
        /// nodes. This will force this group and all of its children to evaluate
        /// the number of visible lines. </summary>
        /// <returns> Number of visible lines for <code>this</code>. </returns>
        public virtual int getNumVisibleLines() {
            // A collapsed node takes one line and an expanded inner node takes one line plus its
            // children's lines. For example, an expanded root with two collapsed children gives 1
            // + 1 + 1 = 3, and expanding one child that is a leaf of length 4 raises it to 1 + 5 +
            // 1 = 7.
            if (this.m_bExpanded) {
                if (!this.isLeafNode()) {
                    int lines = 1;
                    for (int i = 0; i < this.m_children.Length; ++i) {
                        lines += this.m_children[i].getNumVisibleLines();
                    }
                    return lines;
                }
                // An expanded leaf shows one header line plus one line per item, so length 4 gives
                // 5.
                return (this.m_length + 1);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns the start index for <code>this</code>. </summary>
        /// <returns> Start index for <code>this</code>. </returns>
        public virtual int getStart() {
            return this.m_start;
        }
        
        /// <summary>
        /// Returns the length of the group node, expressed in number of items
        /// contained by <code>this</code>. </summary>
        /// <returns> Length of <code>this</code> group node, expressed in items. </returns>
        public virtual int getLength() {
            return this.m_length;
        }
        
        [JavaFlags(0)]
        internal virtual void increment() {
            // The length grows here and in every ancestor, so parents keep counting the items of
            // their subgroups. For example, a leaf of length 2 under a parent of length 5 becomes
            // 3 and 6.
            ++this.m_length;
            if (this.m_parent != null) {
                this.m_parent.increment();
            }
        }
        
        public virtual void toDebugString() {
            // The line is printed to standard output, not returned. A sample line is "0, 3,
            // expanded, >>>A<<<, parent[R]" for a child leaf whose prefix is not printed.
            bool hasParent = (this.m_parent != null);
            bool hasChildren = !this.isLeafNode();
            string parentName = (hasParent) ? this.m_parent.getName() : "";
            string childNames = "";
            java.lang.StringBuffer buffer;
            if (hasChildren) {
                buffer = new java.lang.StringBuffer();
                for (int i = 0; i < this.m_children.Length; ++i) {
                    if (i > 0) {
                        buffer.append(", ");
                    }
                    buffer.append(this.m_children[i].getName());
                }
                childNames = buffer.ToString();
            }
            // The prefix is "**ROOT** " for a root, "--LEAF-- " is appended for a leaf, and a root
            // leaf gets both; the computed prefix is never printed, since the println below does
            // not use it.
            string prefix = "";
            if (this.m_parent == null) {
                prefix = "**ROOT** ";
            }
            if (this.isLeafNode()) {
                prefix = new java.lang.StringBuffer().append(prefix).append("--LEAF-- ").ToString();
            }
            if (StringImpl.equals(prefix, "")) {
                // Only a node with both a parent and children reaches the tab prefix.
                prefix = "\t\t\t\t\t";
            }
            java.lang.System.@out.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(this.m_start).append(", ").ToString()).append(this.m_length).ToString()).append((!this.m_bExpanded) ? ", collapsed" : ", expanded").ToString()).append(", >>>").ToString()).append(this.m_name).ToString()).append("<<<").ToString()).append((!hasParent) ? "" : new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(", parent[").append(parentName).ToString()).append("]").ToString()).ToString()).append((!hasChildren) ? "" : new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(", children[").append(childNames).ToString()).append("]").ToString()).ToString());
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never), JavaFlags(32770)]
        private void initFields() {
            // Start and length begin at -1 and name at null; the constructor replaces all three
            // after validation.
            this.m_children = new GroupNode[0];
            this.m_bExpanded = false;
            this.m_start = -1;
            this.m_length = -1;
            this.m_name = null;
            this.m_parent = null;
        }
        
        [JavaFlags(32772), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(32769)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }

    /// <summary>
    /// Holds one group or sort criterion: a property ID, a direction and three compare options. The
    /// internal constructor, getTypeMask and getCompareMask convert it to and from two bit masks,
    /// and compareValues uses it to order two property values.
    /// </summary>
    public class GroupSortInfo {
        /// <summary>
        /// True means a grouping criterion, false a sort; isSort returns the negation.
        /// </summary>
        private bool m_group;
        private int m_propID;
        private bool m_ascending;
        private bool m_dateOnly;
        private bool m_caseSensitive;
        private bool m_byText;
        /// <summary>
        /// The compare-mask bits are 1 (by text), 16 (ignore case) and 256 (date only); the
        /// type-mask bits are 1 (sort), 16 (group), 256 (ascending) and 4096 (descending). The mask
        /// methods use the same numbers as literals.
        /// </summary>
        private const int E_BYTEXTVALUE = 1;
        private const int E_COMPARENOCASE = 16;
        private const int E_DATEONLY = 256;
        private const int E_SORT = 1;
        private const int E_GROUP = 16;
        private const int E_ASCENDING = 256;
        private const int E_DESCENDING = 4096;
        
        /// <summary>
        /// The compare options keep their initFields defaults here: case-insensitive, not by text,
        /// not date only.
        /// </summary>
        public GroupSortInfo(bool group, int propertyID, bool ascending) {
            this.initFields();
            this.m_group = group;
            this.m_propID = propertyID;
            this.m_ascending = ascending;
        }
        
        [JavaFlags(0)]
        internal virtual GroupSortInfo copy() {
            // Direction, property and kind go through the constructor; the three compare options
            // are copied with setters, so all six fields match the original.
            GroupSortInfo result = new GroupSortInfo(this.m_group, this.m_propID, this.m_ascending);
            result.setCaseSensitive(this.isCaseSensitive());
            result.setByDateOnly(this.isByDateOnly());
            result.setByTextValue(this.isByTextValue());
            return result;
        }
        
        public virtual bool isSort() {
            return !this.m_group;
        }
        
        public virtual bool isGroup() {
            return this.m_group;
        }
        
        public virtual int getPropertyID() {
            return this.m_propID;
        }
        
        public virtual void setPropertyID(int propertyID) {
            this.m_propID = propertyID;
        }
        
        public virtual bool isAscending() {
            return this.m_ascending;
        }
        
        public virtual void setAscending(bool value) {
            this.m_ascending = value;
        }
        
        public virtual bool isCaseSensitive() {
            return this.m_caseSensitive;
        }
        
        public virtual void setCaseSensitive(bool value) {
            this.m_caseSensitive = value;
        }
        
        public virtual bool isByTextValue() {
            return this.m_byText;
        }
        
        public virtual void setByTextValue(bool value) {
            this.m_byText = value;
        }
        
        public virtual bool isByDateOnly() {
            return this.m_dateOnly;
        }
        
        public virtual void setByDateOnly(bool value) {
            this.m_dateOnly = value;
        }
        
        [JavaFlags(0)]
        internal GroupSortInfo(int type, int propID, int compare) {
            this.initFields();
            this.m_propID = propID;
            // Decoding example: type 272 (16 | 256) gives a group in ascending order; a type
            // lacking bit 16 is a sort, and bit 4096 is never read, so any type without bit 256 is
            // descending.
            this.m_group = ((type & 16) != 0);
            this.m_ascending = ((type & 256) != 0);
            this.m_dateOnly = ((compare & 256) != 0);
            // The case bit is inverted: bit 16 set means case-insensitive. For example, compare 17
            // gives by-text, case-insensitive, not date-only.
            this.m_caseSensitive = ((compare & 16) == 0);
            this.m_byText = ((compare & 1) != 0);
        }
        
        [JavaFlags(0)]
        internal virtual int getCompareMask() {
            // This is the inverse of the decoding constructor; by-text and case-insensitive give 1
            // | 16 = 17.
            int mask = 0;
            if (this.isByTextValue()) {
                mask |= 1;
            }
            if (!this.isCaseSensitive()) {
                mask |= 16;
            }
            if (this.isByDateOnly()) {
                mask |= 256;
            }
            return mask;
        }
        
        [JavaFlags(0)]
        internal virtual int getTypeMask() {
            int mask = 0;
            // Exactly one of 1 or 16 and exactly one of 256 or 4096 is set. A sort ascending gives
            // 257 and a group descending gives 4112, which the decoding constructor reads back as
            // a group with ascending false.
            if (this.isSort()) {
                mask |= 1;
            }
            else {
                mask |= 16;
            }
            if (this.isAscending()) {
                mask |= 256;
            }
            else {
                mask |= 4096;
            }
            return mask;
        }
        
        public override string ToString() {
            // ToString returns the same text as toDebugString.
            return this.toDebugString();
        }
        
        public virtual string toDebugString() {
            // Example output for a case-insensitive ascending group on property 26: "[group,
            // ascending, propID=0x1a, no-case]".
            java.lang.StringBuffer buffer = new java.lang.StringBuffer();
            buffer.append(new java.lang.StringBuffer().append("[").append((!this.isSort()) ? "group" : "sort").ToString());
            buffer.append(new java.lang.StringBuffer().append(", ").append((!this.isAscending()) ? "descending" : "ascending").ToString());
            buffer.append(new java.lang.StringBuffer().append(", propID=0x").append(java.lang.Integer.toHexString(this.m_propID)).ToString());
            if (this.isByDateOnly()) {
                buffer.append(", date-only");
            }
            if (this.isByTextValue()) {
                buffer.append(", by-text");
            }
            if (!this.isCaseSensitive()) {
                buffer.append(", no-case");
            }
            buffer.append("]");
            return buffer.ToString();
        }

        [JavaFlags(0)]
        internal virtual int compareValues(object o1, object o2, Property prop) {
            // Nulls are handled before the direction is applied, so a null value sorts after a
            // non-null one in both ascending and descending order, and two nulls are equal.
            if ((o1 == null) && (o2 == null)) {
                return 0;
            }
            if (o1 == null) {
                return 1;
            }
            if (o2 == null) {
                return -1;
            }
            int typeCode = prop.getTypeCode();
            int result = 0;
            // By-text comparison uses display strings only for type codes 2, 3, 4 and 10; every
            // other type code falls back to comparing the raw values.
            if (this.isByTextValue()) {
                switch (typeCode) {
                    case 3:
                    case 4:
                    case 10:
                    case 2: {
                        string displayValue1 = prop.getDisplayValue(o1);
                        string displayValue2 = prop.getDisplayValue(o2);
                        // The date-only and ignore-case options are passed on to Variant.compare
                        // in every branch, so they apply to display strings as well as raw values.
                        result = com.quavavio.starteam.vts.pickle.Variant.compare(displayValue1, displayValue2, this.isByDateOnly(), !this.isCaseSensitive());
                        break;
                    }
                    default:
                        result = com.quavavio.starteam.vts.pickle.Variant.compare(o1, o2, this.isByDateOnly(), !this.isCaseSensitive());
                        break;
                }
            }
            else {
                result = com.quavavio.starteam.vts.pickle.Variant.compare(o1, o2, this.isByDateOnly(), !this.isCaseSensitive());
            }
            // Descending order negates the result, for example -1 becomes 1.
            return (!this.isAscending()) ? (result * -1) : result;
        }
        
        [JavaFlags(0)]
        internal virtual bool isEqualTo(GroupSortInfo other) {
            // Two criteria are equal when all six fields match; a null argument gives false.
            if (other != null) {
                return !((((this.isGroup() != other.isGroup()) || (this.getPropertyID() != other.getPropertyID())) || ((this.isAscending() != other.isAscending()) || (this.isByDateOnly() != other.isByDateOnly()))) || ((this.isCaseSensitive() != other.isCaseSensitive()) || (this.isByTextValue() != other.isByTextValue())));
            }
            return false;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never), JavaFlags(32770)]
        private void initFields() {
            // These defaults make a new criterion ascending and case-insensitive, with property ID
            // -1.
            this.m_group = false;
            this.m_propID = -1;
            this.m_ascending = true;
            this.m_dateOnly = false;
            this.m_caseSensitive = false;
            this.m_byText = false;
        }
        
        [JavaFlags(32772), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
    /// <summary>
    /// Holds the settings of one storage hive. readGuts and writeGuts move all eleven fields over a
    /// command stream in one fixed order, and isEqualTo compares all of them.
    /// </summary>
    public class HiveInfo {
        private int m_ID;
        private int m_hiveType;
        private string m_name;
        private string m_rootDirectory;
        private string m_cacheDirectory;
        private string m_archiveDirectory;
        private string m_rootCacheAgentArchiveDirectory;
        private bool m_bAllowNewArchives;
        private int m_storageLimitThreshold;
        private long m_maxCacheSize;
        private int m_cacheCleanupInterval;
        
        [JavaFlags(0)]
        internal HiveInfo() {
            this.initFields();
        }
        
        /// <summary>
        /// Public construction always gives ID -1.
        /// </summary>
        public HiveInfo(int hiveType, string name, string rootDirectory, string cacheDirectory, string archiveDirectory, string rootCacheAgentArchiveDirectory, bool bAllowNewArchives, int storageLimitThreshold, long maxCacheSize, int cacheCleanupInterval) : 
                this(-1, hiveType, name, rootDirectory, cacheDirectory, archiveDirectory, rootCacheAgentArchiveDirectory, bAllowNewArchives, storageLimitThreshold, maxCacheSize, cacheCleanupInterval) {
        }

        [JavaFlags(0)]
        internal HiveInfo(int ID, int hiveType, string name, string rootDirectory, string cacheDirectory, string archiveDirectory, string rootCacheAgentArchiveDirectory, bool bAllowNewArchives, int storageLimitThreshold, long maxCacheSize, int cacheCleanupInterval) {
            this.initFields();
            this.m_ID = ID;
            this.m_hiveType = hiveType;
            this.m_name = name;
            this.m_rootDirectory = rootDirectory;
            this.m_cacheDirectory = cacheDirectory;
            this.m_archiveDirectory = archiveDirectory;
            this.m_rootCacheAgentArchiveDirectory = rootCacheAgentArchiveDirectory;
            this.m_bAllowNewArchives = bAllowNewArchives;
            this.m_storageLimitThreshold = storageLimitThreshold;
            this.m_maxCacheSize = maxCacheSize;
            this.m_cacheCleanupInterval = cacheCleanupInterval;
        }
        
        public virtual int getID() {
            return this.m_ID;
        }
        
        public virtual int getType() {
            return this.m_hiveType;
        }
        
        public virtual string getName() {
            return this.m_name;
        }
        
        public virtual void setName(string name) {
            this.m_name = name;
        }
        
        public virtual string getRootDirectory() {
            return this.m_rootDirectory;
        }
        
        public virtual void setRootDirectory(string rootDirectory) {
            this.m_rootDirectory = rootDirectory;
        }
        
        public virtual string getCacheDirectory() {
            return this.m_cacheDirectory;
        }
        
        public virtual void setCacheDirectory(string cacheDirectory) {
            this.m_cacheDirectory = cacheDirectory;
        }
        
        public virtual string getArchiveDirectory() {
            return this.m_archiveDirectory;
        }
        
        public virtual void setArchiveDirectory(string archiveDirectory) {
            this.m_archiveDirectory = archiveDirectory;
        }
        
        public virtual string getRootCacheAgentArchiveDirectory() {
            return this.m_rootCacheAgentArchiveDirectory;
        }
        
        public virtual void setRootCacheAgentArchiveDirectory(string rootCacheAgentArchiveDirectory) {
            this.m_rootCacheAgentArchiveDirectory = rootCacheAgentArchiveDirectory;
        }
        
        public virtual long getMaxCacheSize() {
            return this.m_maxCacheSize;
        }
        
        public virtual void setMaxCacheSize(long maxCacheSize) {
            this.m_maxCacheSize = maxCacheSize;
        }
        
        public virtual int getCacheCleanupInterval() {
            return this.m_cacheCleanupInterval;
        }
        
        public virtual void setCacheCleanupInterval(int cacheCleanupInterval) {
            this.m_cacheCleanupInterval = cacheCleanupInterval;
        }
        
        public virtual int getStorageLimitThreshold() {
            return this.m_storageLimitThreshold;
        }
        
        public virtual void setStorageLimitThreshold(int storageLimitThreshold) {
            this.m_storageLimitThreshold = storageLimitThreshold;
        }
        
        public virtual bool getAllowNewArchives() {
            return this.m_bAllowNewArchives;
        }
        
        public virtual void setAllowNewArchives(bool bAllowNewArchives) {
            this.m_bAllowNewArchives = bAllowNewArchives;
        }
        
        public virtual bool isEqualTo(HiveInfo other) {
            // A reference match returns true at once; otherwise all eleven fields must match, with
            // strings compared through StringImpl.equals.
            if (this == other) {
                return true;
            }
            if (((((((((this.getID() == other.getID()) && (this.getType() == other.getType())) && StringImpl.equals(this.getName(), other.getName())) && StringImpl.equals(this.getRootDirectory(), other.getRootDirectory())) && (StringImpl.equals(this.getCacheDirectory(), other.getCacheDirectory()) && StringImpl.equals(this.getArchiveDirectory(), other.getArchiveDirectory()))) && ((StringImpl.equals(this.getRootCacheAgentArchiveDirectory(), other.getRootCacheAgentArchiveDirectory()) && (this.getMaxCacheSize() == other.getMaxCacheSize())) && (this.getCacheCleanupInterval() == other.getCacheCleanupInterval()))) && (this.getStorageLimitThreshold() == other.getStorageLimitThreshold())) && (this.getAllowNewArchives() == other.getAllowNewArchives()))) {
                return true;
            }
            return false;
        }
        
        public override string ToString() {
            // The names are indexed by the type value, in the same order as the HiveType constants
            // 0 to 3.
            string[] typeNames = new string[] { "UNKNOWN", "PVCS", "VSS", "NativeII" };
            java.lang.StringBuffer buffer = new java.lang.StringBuffer(500);
            // Each field goes on its own line, ended by the platform line separator; the cleanup
            // interval is labelled "Cache refresh interval".
            string lineSeparator = java.lang.System.getProperty("line.separator");
            buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" ID: ").append(this.getID()).ToString()).append(lineSeparator).ToString());
            int type = this.getType();
            buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" Type: ").append(typeNames[type]).ToString()).append(lineSeparator).ToString());
            buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" Name: ").append(this.getName()).ToString()).append(lineSeparator).ToString());
            buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" Root directory: ").append(this.getRootDirectory()).ToString()).append(lineSeparator).ToString());
            buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" Cache directory: ").append(this.getCacheDirectory()).ToString()).append(lineSeparator).ToString());
            buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" Archive directory: ").append(this.getArchiveDirectory()).ToString()).append(lineSeparator).ToString());
            buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" Root cache agent archive directory: ").append(this.getRootCacheAgentArchiveDirectory()).ToString()).append(lineSeparator).ToString());
            buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" Max cache size: ").append(this.getMaxCacheSize()).ToString()).append(lineSeparator).ToString());
            buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" Cache refresh interval: ").append(this.getCacheCleanupInterval()).ToString()).append(lineSeparator).ToString());
            buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" Storage limit threshold: ").append(this.getStorageLimitThreshold()).ToString()).append(lineSeparator).ToString());
            buffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" Allow new archives: ").append(this.getAllowNewArchives()).ToString()).append(lineSeparator).ToString());
            return buffer.ToString();
        }
        
        [JavaThrownExceptions("1;java/io/IOException;"), JavaFlags(8)]
        internal static HiveInfo[] readHiveInfoArray(com.quavavio.starteam.vts.comm.Command cmd) {
            // The array is prefixed by its count, so a count of 0 yields an empty array and no
            // further reads.
            int count = cmd.readInt();
            HiveInfo[] infos = new HiveInfo[count];
            for (int i = 0; i < count; ++i) {
                infos[i] = HiveInfo.readGuts(cmd);
            }
            return infos;
        }
        
        [JavaThrownExceptions("1;java/io/IOException;"), JavaFlags(8)]
        internal static HiveInfo readGuts(com.quavavio.starteam.vts.comm.Command cmd) {
            // Object initializer assignments run in written order, so the reads follow the wire
            // order. That order puts max cache size before cleanup interval and storage threshold,
            // unlike the constructor parameters, and it must stay in step with writeGuts.
            return new HiveInfo { m_ID = cmd.readInt(), m_hiveType = cmd.readInt(), m_name = cmd.readString(), m_rootDirectory = cmd.readString(), m_cacheDirectory = cmd.readString(), m_archiveDirectory = cmd.readString(), m_rootCacheAgentArchiveDirectory = cmd.readString(), m_maxCacheSize = cmd.readLong(), m_cacheCleanupInterval = cmd.readInt(), m_storageLimitThreshold = cmd.readInt(), m_bAllowNewArchives = cmd.readBoolean() };
        }
        
        [JavaThrownExceptions("1;java/io/IOException;"), JavaFlags(8)]
        internal static void writeHiveInfoArray(com.quavavio.starteam.vts.comm.Command cmd, HiveInfo[] hiveInfos) {
            // The count goes first, matching the prefix readHiveInfoArray reads.
            int count = hiveInfos.Length;
            cmd.writeInt(count);
            for (int i = 0; i < count; ++i) {
                hiveInfos[i].writeGuts(cmd);
            }
        }
        
        [JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
        internal virtual void writeGuts(com.quavavio.starteam.vts.comm.Command cmd) {
            // The write order mirrors readGuts field for field; changing one without the other
            // misaligns every later field on the stream.
            cmd.writeInt(this.m_ID);
            cmd.writeInt(this.m_hiveType);
            cmd.writeString(this.m_name);
            cmd.writeString(this.m_rootDirectory);
            cmd.writeString(this.m_cacheDirectory);
            cmd.writeString(this.m_archiveDirectory);
            cmd.writeString(this.m_rootCacheAgentArchiveDirectory);
            cmd.writeLong(this.m_maxCacheSize);
            cmd.writeInt(this.m_cacheCleanupInterval);
            cmd.writeInt(this.m_storageLimitThreshold);
            cmd.writeBoolean(this.m_bAllowNewArchives);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never), JavaFlags(32770)]
        private void initFields() {
            // The numeric settings default to -1 and the strings to empty rather than null.
            this.m_ID = -1;
            this.m_hiveType = 0;
            this.m_name = "";
            this.m_rootDirectory = "";
            this.m_cacheDirectory = "";
            this.m_archiveDirectory = "";
            this.m_rootCacheAgentArchiveDirectory = "";
            this.m_bAllowNewArchives = false;
            this.m_storageLimitThreshold = -1;
            this.m_maxCacheSize = (long) -1;
            this.m_cacheCleanupInterval = -1;
        }
        
        [JavaFlags(32772), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(1545), JavaInterface]
        public class HiveType {
            public const int eUNKNOWN = 0;
            public const int ePVCS = 1;
            public const int eVSS = 2;
            public const int eNativeII = 3;
        }
    }
    /// <summary>
    /// Gets and sets the server's hive list through server commands, but only when the server
    /// reports NativeII vault support.
    /// </summary>
    public class HiveManager {
        [JavaFlags(0)]
        internal Server m_server;
        
        public HiveManager(Server server) {
            this.initFields();
            this.m_server = server;
        }
        
        public virtual HiveInfo[] getHiveInfo() {
            // An unsupported server gives null rather than an empty array, so callers must handle
            // null.
            if (this.m_server.getSupportedFeatures().hasNativeIIVault()) {
                CmdGetHives command = new CmdGetHives(this.m_server);
                command.execute();
                return command.getHiveInfos();
            }
            return null;
        }
        
        public virtual bool setHiveInfo(HiveInfo[] info) {
            // An unsupported server gives false, which looks the same as a successful update that
            // needs no restart.
            if (this.m_server.getSupportedFeatures().hasNativeIIVault()) {
                CmdSetHives command = new CmdSetHives(this.m_server, info);
                command.execute();
                // The returned flag is whatever the executed command reports about needing a
                // restart.
                return command.getRestartNeeded();
            }
            return false;
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never), JavaFlags(32770)]
        private void initFields() {
            // Cleared first, before the constructor assigns the server.
            this.m_server = null;
        }
        
        [JavaFlags(32772), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone() {
            // ObjectImpl.clone is called and its result discarded; the copy returned shares the
            // same Server reference.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(32769)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
