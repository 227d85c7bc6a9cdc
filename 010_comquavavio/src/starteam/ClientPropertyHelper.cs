/*
 * Registers computed, client-side properties on a server Type. addClientProperties compares the
 * type's name with the server's type names and hands the type to one per-kind helper. Each helper
 * builds Property objects, binds each one to a zero-argument getter that findMethod finds by
 * reflection, adds it to the type, and lists the server properties it is derived from. Many
 * properties are added only when the server's revision level or feature set allows. Some generic
 * ones are added only when the type already carries the server properties they read. Type-specific
 * ids fall in 0x300000–0x300012 and shared ones in 0x30f000–0x30f005, matching the constants at
 * the end of the class.
 */
namespace com.quavavio.starteam
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.lang;
    using java.lang.reflect;

    /// <summary>
    /// Static helper that holds no instance state. Every add* method works only on the Type passed
    /// in and on what that type's server reports, so calls for different types do not affect each
    /// other.
    /// </summary>
    [JavaFlags(32)]
    internal class ClientPropertyHelper
    {
        /// <summary>
        /// Empty constructor; no member of the class needs an instance.
        /// </summary>
        [JavaFlags(0)]
        internal ClientPropertyHelper()
        {
        }

        /// <summary>
        /// The runtime helper ObjectImpl.clone runs first, so any exception it raises (the
        /// attribute declares CloneNotSupportedException) happens before base.MemberwiseClone makes
        /// the shallow copy.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
        protected internal virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Delegates to the runtime's Java-style toString, so the text comes from
        /// ObjectImpl.jloToString rather than from any field of this class.
        /// </summary>
        [JavaFlags(32769)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Entry point: picks one property set by the type's name and calls the matching helper
        /// with the implementation class whose getters will supply values. Only the first matching
        /// branch runs. A component type that is not a project falls to the generic Item branch.
        /// Any other type gets nothing added.
        /// </summary>
        [JavaFlags(8)]
        internal static void addClientProperties(Type type)
        {
            // Type names and property names both come from the type's own server, so the
            // comparisons below use that server's spelling of each name.
            TypeNames names = type.getServer().getTypeNames();
            PropertyNames propertyNames = type.getServer().getPropertyNames();
            // Names are tested in the order File, ChangeRequest, Task, Topic, Audit. A name
            // matching more than one of these would only ever reach the first.
            if (StringImpl.equals(type.getName(), names.FILE))
            {
                addFileProperties(type, Class.FromType(typeof(File)));
            }
            else if (StringImpl.equals(type.getName(), names.CHANGEREQUEST))
            {
                addCRProperties(type, Class.FromType(typeof(ChangeRequest)));
            }
            else if (StringImpl.equals(type.getName(), names.TASK))
            {
                addTaskProperties(type, Class.FromType(typeof(Task)));
            }
            else if (StringImpl.equals(type.getName(), names.TOPIC))
            {
                addTopicProperties(type, Class.FromType(typeof(Topic)));
            }
            else if (StringImpl.equals(type.getName(), names.AUDIT))
            {
                addAuditProperties(type, Class.FromType(typeof(Audit)));
            }
            else if (type.isComponentType() && !StringImpl.equals(type.getName(), names.PROJECT))
            {
                // Getters for generic components are looked up on Item, so each getter named in
                // addGenericProperties must be declared on Item or one of its superclasses, or
                // findMethod reports an internal error.
                addGenericProperties(type, Class.FromType(typeof(Item)));
                // Unlike the ChangeRequest, Task and Topic branches, which add read status and
                // flag without asking, this branch first checks that the type has the user-list
                // property each one depends on.
                if (type.hasPropertyForName(propertyNames.READ_STATUS_USER_LIST))
                {
                    addReadStatusProperty(type, Class.FromType(typeof(Item)));
                }
                if (type.hasPropertyForName(propertyNames.FLAG_USER_LIST))
                {
                    addFlagProperty(type, Class.FromType(typeof(Item)));
                }
            }
        }

        /// <summary>
        /// Adds the generic properties and then the audit-specific ones: Folder, Item and Class
        /// Name always, and three more pairs only when the server reports the newer audit
        /// properties. Audit ids run 0x300000–0x300006.
        /// </summary>
        private static void addAuditProperties(Type type, Class auditClass)
        {
            PropertyNames names = type.getServer().getPropertyNames();
            // Chooses which translation resource the Item and Class Name labels use, so their
            // captions differ between old and new servers while their ids and getters stay the
            // same.
            bool sfeatures = type.getServer().getSupportedFeatures().hasNewAuditProperties();
            // Generic properties go in first, so the type already holds Folder Path (and maybe
            // NewRevisionComment and MyLock) before the audit-specific ones are added.
            addGenericProperties(type, auditClass);
            Property p = null;
            // The Folder property uses id 0x300002, an empty-string default and no enum list.
            // Every property in this file passes -1 as the seventh argument.
            p = new Property(type, 0x300002, 0, "Folder", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.AUDIT_FOLDER), 8, -1, 
                        new com.quavavio.starteam.vts.pickle.Variant(""), null);
            // The getter is bound before the property is added to the type, so the type never
            // holds this property without its value method.
            p.setMethod(findMethod(auditClass, "getParentFolderName"));
            type.addProperty(p);
            p = new Property(type, 0x300000, 0, "Item", 
                com.quavavio.starteam.names.NameUtils.getTranslations(!sfeatures ? 
                    com.quavavio.starteam.names.ResIDs.AUDIT_ITEM : com.quavavio.starteam.names.ResIDs.AUDIT_ITEM_1), 8, -1, 
                        new com.quavavio.starteam.vts.pickle.Variant(""), null);
            p.setMethod(findMethod(auditClass, "getItemDescriptor"));
            type.addProperty(p);
            // Item is derived from two server properties, the audited object's class id and object
            // id. Both are looked up by name on this type.
            p.setDependentProperties(new Property[] { type.propertyForName(names.AUDIT_CLASS_ID), 
                type.propertyForName(names.AUDIT_OBJECT_ID) });
            // Class Name depends only on the class id. It does not need the object id, because its
            // getter only has to name the class.
            p = new Property(type, 0x300001, 0, "Class Name", 
                com.quavavio.starteam.names.NameUtils.getTranslations(!sfeatures ? 
                    com.quavavio.starteam.names.ResIDs.AUDIT_CLASS_NAME : com.quavavio.starteam.names.ResIDs.AUDIT_CLASS_NAME_1), 
                        8, -1, new com.quavavio.starteam.vts.pickle.Variant(""), null);
            p.setMethod(findMethod(auditClass, "getItemClassName"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(names.AUDIT_CLASS_ID) });
            // Same feature test as sfeatures above. When it is false, ids 0x300003–0x300006 are
            // never registered for the audit type.
            if (type.getServer().getSupportedFeatures().hasNewAuditProperties())
            {
                // Item 2 and Item 3 mirror Item, each depending on its own target's class id and
                // object id.
                p = new Property(type, 0x300003, 0, "Item 2", 
                    com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.AUDIT_ITEM_2), 8, -1, 
                        new com.quavavio.starteam.vts.pickle.Variant(""), null);
                p.setMethod(findMethod(auditClass, "getItemDescriptor2"));
                type.addProperty(p);
                p.setDependentProperties(new Property[] { type.propertyForName(names.AUDIT_TARGET_2_CLASS_ID), 
                    type.propertyForName(names.AUDIT_TARGET_2_OBJECT_ID) });
                // Class Name 2 is bound to getItemClass2Name and depends only on the second
                // target's class id, as Class Name does for the first.
                p = new Property(type, 0x300004, 0, "Class Name 2", 
                    com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.AUDIT_ITEM_2), 8, -1, 
                        new com.quavavio.starteam.vts.pickle.Variant(""), null);
                p.setMethod(findMethod(auditClass, "getItemClass2Name"));
                type.addProperty(p);
                p.setDependentProperties(new Property[] { type.propertyForName(names.AUDIT_TARGET_2_CLASS_ID) });
                p = new Property(type, 0x300005, 0, "Item 3", 
                    com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.AUDIT_ITEM_3), 8, -1, 
                        new com.quavavio.starteam.vts.pickle.Variant(""), null);
                p.setMethod(findMethod(auditClass, "getItemDescriptor3"));
                type.addProperty(p);
                p.setDependentProperties(new Property[] { type.propertyForName(names.AUDIT_TARGET_3_CLASS_ID), 
                    type.propertyForName(names.AUDIT_TARGET_3_OBJECT_ID) });
                // Class Name 3 completes the set: ids 0x300003/0x300005 are the descriptors and
                // 0x300004/0x300006 the class names for the second and third targets.
                p = new Property(type, 0x300006, 0, "Class Name 3", 
                    com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.AUDIT_CLASS_NAME_3), 8, -1, 
                        new com.quavavio.starteam.vts.pickle.Variant(""), null);
                p.setMethod(findMethod(auditClass, "getItemClass3Name"));
                type.addProperty(p);
                p.setDependentProperties(new Property[] { type.propertyForName(names.AUDIT_TARGET_3_CLASS_ID) });
            }
        }

        /// <summary>
        /// Change requests get the generic set, read status and flag (each still subject to its own
        /// revision check), then one Folder property.
        /// </summary>
        private static void addCRProperties(Type type, Class crClass)
        {
            addGenericProperties(type, crClass);
            addReadStatusProperty(type, crClass);
            addFlagProperty(type, crClass);
            // Reuses id 0x300000, which other helpers give to different properties. Ids only have
            // to be distinct within one type, and each helper adds to a different type.
            Property p = new Property(type, 0x300000, 0, "Folder", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.CHANGEREQUEST_FOLDER), 
                    8, -1, new com.quavavio.starteam.vts.pickle.Variant(""), null);
            p.setMethod(findMethod(crClass, "getParentFolderName"));
            type.addProperty(p);
        }

        /// <summary>
        /// Builds the file property set. After the generic properties and flag come 19
        /// file-specific properties with ids 0x300000 through 0x300012, each used once. Most of
        /// them depend on the file name.
        /// </summary>
        private static void addFileProperties(Type type, Class fileClass)
        {
            PropertyNames pnames = type.getServer().getPropertyNames();
            addGenericProperties(type, fileClass);
            Property p = null;
            // The flag is added before the file-specific properties. It is the only one of the
            // optional shared properties a file gets besides those added by addGenericProperties.
            addFlagProperty(type, fileClass);
            // Extension is computed from the file name, so FILE_NAME is its only dependency.
            p = new Property(type, 0x300000, 0, "Extension",
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_EXTENSION), 8, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(""), null);
            p.setMethod(findMethod(fileClass, "getExtension"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            // Folder and Path list no dependent properties, unlike the local and sync properties
            // below.
            p = new Property(type, 0x300003, 0, "Folder",
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_FOLDER), 8, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(""), null);
            p.setMethod(findMethod(fileClass, "getParentFolderName"));
            type.addProperty(p);
            p = new Property(type, 0x300004, 0, "Path",
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_PATH), 8, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(""), null);
            p.setMethod(findMethod(fileClass, "getParentFolderPath"));
            type.addProperty(p);
            // Numeric properties here pass 1 as the sixth argument with an integer default. The -1
            // default sets local size apart from any real size of zero or more.
            p = new Property(type, 0x300001, 0, "LocalSize", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_WORKING_FILE_SIZE), 
                    1, -1, new com.quavavio.starteam.vts.pickle.Variant(-1), null);
            p.setMethod(findMethod(fileClass, "getLocalSize"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            // ViewVersion is derived from the path revision and the revision number rather than
            // from the file name.
            p = new Property(type, 0x300007, 0, "ViewVersion",
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_REVISION), 1, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(-1), null);
            p.setMethod(findMethod(fileClass, "getViewVersion"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.PATH_REVISION), 
                type.propertyForName(pnames.REVISION_NUMBER) });
            // The sync group (object, content and path version, size, time, MD5, known,
            // on-path-to-root) all depend only on FILE_NAME. Their registration order differs from
            // their id order (0x30000e, 0x30000d, 0x300008, ...).
            p = new Property(type, 0x30000e, 0, "SyncObjectVersion", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_SYNC_BRANCH_VERSION), 
                    1, -1, new com.quavavio.starteam.vts.pickle.Variant(-1), null);
            p.setMethod(findMethod(fileClass, "getSyncBranchVersion"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            p = new Property(type, 0x30000d, 0, "SyncContentVersion", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_SYNC_CONTENT_VERSION), 
                    1, -1, new com.quavavio.starteam.vts.pickle.Variant(-1), null);
            p.setMethod(findMethod(fileClass, "getSyncContentVersion"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            p = new Property(type, 0x300008, 0, "SyncPathVersion", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_REVISION_ON_DISK), 
                    1, -1, new com.quavavio.starteam.vts.pickle.Variant(-1), null);
            p.setMethod(findMethod(fileClass, "getSyncPathVersion"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            p = new Property(type, 0x30000a, 0, "SyncSize", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_SYNC_LOCAL_SIZE), 
                    1, -1, new com.quavavio.starteam.vts.pickle.Variant(-1), null);
            p.setMethod(findMethod(fileClass, "getSyncLocalSize"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            // Time-valued properties pass 7 and default to an OLEDate of 0.0 rather than a null
            // date.
            p = new Property(type, 0x300009, 0, "SyncTime", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_SYNC_LOCAL_TIME_STAMP), 
                    7, -1, new com.quavavio.starteam.vts.pickle.Variant(new com.quavavio.util.OLEDate(0.0)), null);
            p.setMethod(findMethod(fileClass, "getSyncTime"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            // The MD5 property passes 9 and defaults to a zero-length signed byte array, so the
            // default is an empty array rather than null.
            p = new Property(type, 0x30000b, 0, "SyncMD5", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_SYNC_MD5), 9, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(new sbyte[0]), null);
            p.setMethod(findMethod(fileClass, "getSyncMD5"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            p = new Property(type, 0x300002, 0, "LocalTimeStamp", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_WORKING_FILE_TIME_STAMP), 
                    7, -1, new com.quavavio.starteam.vts.pickle.Variant(new com.quavavio.util.OLEDate(0.0)), null);
            p.setMethod(findMethod(fileClass, "getLocalTimeStamp"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            // Yes/no properties pass 2 with an Enum list. In each pair the first two Enum
            // arguments are 0,0 for the "no" entry and 1,1 for the "yes" entry, and the default
            // Variant(0) selects the first.
            p = new Property(type, 0x30000f, 0, "SyncKnown", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_SYNC_KNOWN), 2, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(0), new com.quavavio.starteam.vts.pickle.Enum[] { 
                        new com.quavavio.starteam.vts.pickle.Enum(0, 0, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_SYNC_KNOWN_NO), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(1, 1, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_SYNC_KNOWN_YES), 0) });
            p.setMethod(findMethod(fileClass, "getStatusKnown"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            p = new Property(type, 0x30000c, 0, "SyncOnPathToRoot", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_SYNC_ON_PATH_TO_ROOT), 
                    2, -1, new com.quavavio.starteam.vts.pickle.Variant(0), new com.quavavio.starteam.vts.pickle.Enum[] { 
                        new com.quavavio.starteam.vts.pickle.Enum(0, 0, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_SYNC_ON_ROOT_PATH_NO), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(1, 1, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_SYNC_ON_ROOT_PATH_YES), 0) });
            p.setMethod(findMethod(fileClass, "getSyncOnPathToRoot"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            p = new Property(type, 0x300006, 0, "LocalFileExists", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_WORKING_FILE_EXISTS), 2, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(0), new com.quavavio.starteam.vts.pickle.Enum[] { 
                        new com.quavavio.starteam.vts.pickle.Enum(0, 0, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_LOCAL_FILE_EXISTS_NO), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(1, 1, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_LOCAL_FILE_EXISTS_YES), 0) });
            p.setMethod(findMethod(fileClass, "getLocalFileExists"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            // Seven status entries. The first Enum argument runs 0 to 6 in list order, while the
            // second takes 0,3,5,1,6,4,2, so the two numbers agree only for the first entry.
            // Reordering or adding entries must keep both columns as they are.
            p = new Property(type, 0x300005, 0, "Status", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_STATUS), 2, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(0), new com.quavavio.starteam.vts.pickle.Enum[] { 
                        new com.quavavio.starteam.vts.pickle.Enum(0, 0, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_STATUS_CURRENT), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(1, 3, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_STATUS_MODIFIED), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(2, 5, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_STATUS_OUT_OF_DATE), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(3, 1, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_STATUS_MERGE), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(4, 6, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_STATUS_UNKNOWN), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(5, 4, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_STATUS_NOT_IN_VIEW), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(6, 2, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_STATUS_MISSING), 0) });
            p.setMethod(findMethod(fileClass, "getStatus"));
            type.addProperty(p);
            // Status has the widest dependency list, six server properties: file name, root object
            // id, object id, revision number, content revision and dot notation.
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME), 
                type.propertyForName(pnames.ROOT_OBJECT_ID), type.propertyForName(pnames.OBJECT_ID), 
                type.propertyForName(pnames.REVISION_NUMBER), type.propertyForName(pnames.FILE_CONTENT_REVISION), 
                type.propertyForName(pnames.DOTNOTATION) });
            // Executable is another yes/no enum with id 0x300010, depending only on the file name.
            p = new Property(type, 0x300010, 0, "WorkingFileExecutable", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_LOCAL_EXECUTABLE), 2, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(0), new com.quavavio.starteam.vts.pickle.Enum[] { 
                        new com.quavavio.starteam.vts.pickle.Enum(0, 0, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_WORKINGFILEEXECUTABLE_NO), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(1, 1, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_WORKINGFILEEXECUTABLE_YES), 0) });
            p.setMethod(findMethod(fileClass, "getLocalFileExecutable"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            // LocalName and LocalPath are the last two file ids, 0x300011 and 0x300012. LocalPath,
            // like Folder and Path, lists no dependents.
            p = new Property(type, 0x300011, 0, "LocalName", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_LOCAL_NAME), 8, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(""), null);
            p.setMethod(findMethod(fileClass, "getLocalName"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.FILE_NAME) });
            p = new Property(type, 0x300012, 0, "LocalPath", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FILE_LOCAL_PATH), 8, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(""), null);
            p.setMethod(findMethod(fileClass, "getLocalPath"));
            type.addProperty(p);
        }

        /// <summary>
        /// Adds the shared Flag property (id 0x30f004) only when the server revision level is at
        /// least 0x48. Below that, the call adds nothing and raises no error.
        /// </summary>
        private static void addFlagProperty(Type type, Class implClass)
        {
            Property p = null;
            // Worked case: a server reporting 0x47 skips the whole block, one reporting 0x48 or
            // 0x49 gets Flag. The same 0x48 gate guards read status, MyLock, IsMyTask and
            // AmIRecipient.
            if (type.getServer().getRevisionLevel() >= 0x48)
            {
                p = new Property(type, 0x30f004, 0, "Flag", 
                    com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.GENERIC_FLAG), 2, -1, 
                        new com.quavavio.starteam.vts.pickle.Variant(0), new com.quavavio.starteam.vts.pickle.Enum[] { 
                        new com.quavavio.starteam.vts.pickle.Enum(0, 0, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FLAG_NO), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(1, 1, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.FLAG_YES), 0) });
                p.setMethod(findMethod(implClass, "getFlag"));
                type.addProperty(p);
                // Property names are fetched inside the gate because they are only needed once the
                // property exists.
                PropertyNames pnames = type.getServer().getPropertyNames();
                p.setDependentProperties(new Property[] { type.propertyForName(pnames.FLAG_USER_LIST) });
            }
        }

        /// <summary>
        /// Shared properties for every kind. Folder Path is always added. NewRevisionComment needs
        /// a COMMENT property on the type, and MyLock needs both locker properties plus the
        /// revision gate inside addMyLockProperty.
        /// </summary>
        private static void addGenericProperties(Type type, Class implClass)
        {
            Property p = null;
            PropertyNames pnames = type.getServer().getPropertyNames();
            // Folder Path (0x30f000) has no dependent properties and is the one property every
            // handled type receives.
            p = new Property(type, 0x30f000, 0, "Folder Path", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.GENERIC_FOLDER_PATH), 8, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(""), null);
            p.setMethod(findMethod(implClass, "getParentFolderHierarchy"));
            type.addProperty(p);
            if (type.hasPropertyForName(pnames.COMMENT))
            {
                // The only property here given a non-zero third argument, 0x8000000. All others
                // pass 0.
                p = new Property(type, 0x30f001, 0x8000000, "NewRevisionComment", 
                    com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.GENERIC_NEW_REVISION_COMMENT), 8, -1, 
                        new com.quavavio.starteam.vts.pickle.Variant(""), null);
                p.setMethod(findMethod(implClass, "getNewRevisionComment"));
                type.addProperty(p);
            }
            // Both locker properties must exist, because MyLock depends on both. A type with only
            // one of them gets no MyLock.
            if (type.hasPropertyForName(pnames.EXCLUSIVE_LOCKER) && type.hasPropertyForName(pnames.NON_EXCLUSIVE_LOCKERS))
            {
                addMyLockProperty(type, implClass);
            }
        }

        /// <summary>
        /// Finds a zero-argument method by name on cls or the nearest superclass that declares it,
        /// walking up with getSuperclass until it returns null at the root. Because
        /// getDeclaredMethod is used, non-public getters are found too, but only those declared
        /// directly in each class checked.
        /// </summary>
        [JavaFlags(8)]
        internal static java.lang.reflect.Method findMethod(Class cls, string name)
        {
            Class current = cls;
            // An empty parameter array restricts matching to zero-argument overloads. A getter
            // with parameters is never returned.
            Class[] parameters = new Class[0];
            for (; current != null; current = current.getSuperclass())
            {
                java.lang.reflect.Method toReturn = null;
                try
                {
                    // Each class that lacks the method throws NoSuchMethodException. It is caught
                    // and ignored so the loop moves up one level. For example, a getter declared
                    // only on a superclass of cls fails here once, then succeeds on the next pass.
                    toReturn = current.getDeclaredMethod(name, parameters);
                }
                catch (NoSuchMethodException)
                {
                }
                if (toReturn != null)
                {
                    return toReturn;
                }
            }
            // Reached only when no class in the chain declares the name. The message carries both
            // the class and the method name.
            com.quavavio.util.Assert.internalError("ClientPropertyHelper.findMethod(), class=" + cls + ", method=" + name);
            // If internalError returns, callers get null and pass it on to setMethod.
            return null;
        }

        /// <summary>
        /// Adds MyLock (0x30f002) with three values: not locked, exclusively locked and
        /// non-exclusively locked by the current user. The value is derived from both locker
        /// properties, and it requires revision level 0x48 or more.
        /// </summary>
        private static void addMyLockProperty(Type type, Class implClass)
        {
            Property p = null;
            if (type.getServer().getRevisionLevel() >= 0x48)
            {
                // Here the first and second Enum arguments both run 0, 1, 2 in order, unlike the
                // file Status list.
                p = new Property(type, 0x30f002, 0, "MyLock", 
                    com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.GENERIC_MY_LOCK), 2, -1, 
                        new com.quavavio.starteam.vts.pickle.Variant(0), new com.quavavio.starteam.vts.pickle.Enum[] { 
                        new com.quavavio.starteam.vts.pickle.Enum(0, 0, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.MY_LOCK_NOT_LOCKED_BY_ME), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(1, 1, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(2, 2, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME), 0) });
                p.setMethod(findMethod(implClass, "getMyLock"));
                type.addProperty(p);
                PropertyNames pnames = type.getServer().getPropertyNames();
                p.setDependentProperties(new Property[] { type.propertyForName(pnames.EXCLUSIVE_LOCKER), 
                    type.propertyForName(pnames.NON_EXCLUSIVE_LOCKERS) });
            }
        }

        /// <summary>
        /// Adds ReadStatus (0x30f003) for any kind that calls it, with read as value 0 and unread
        /// as value 1. The label comes from the change-request resource even for tasks, topics and
        /// generic items.
        /// </summary>
        private static void addReadStatusProperty(Type type, Class implClass)
        {
            Property p = null;
            if (type.getServer().getRevisionLevel() >= 0x48)
            {
                p = new Property(type, 0x30f003, 0, "ReadStatus", 
                    com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.CHANGEREQUEST_READ_STATUS), 
                        2, -1, new com.quavavio.starteam.vts.pickle.Variant(0), new com.quavavio.starteam.vts.pickle.Enum[] { 
                        new com.quavavio.starteam.vts.pickle.Enum(0, 0, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.READ_STATUS_READ), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(1, 1, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.READ_STATUS_UNREAD), 0) });
                p.setMethod(findMethod(implClass, "getReadStatus"));
                type.addProperty(p);
                PropertyNames pnames = type.getServer().getPropertyNames();
                // Read status is derived from the per-user read list, so that server property is
                // its only dependency.
                p.setDependentProperties(new Property[] { type.propertyForName(pnames.READ_STATUS_USER_LIST) });
            }
        }

        /// <summary>
        /// Adds a task's ChildrenCount (0x30f005), computed from the object id and the task parent
        /// id. It has an integer default of 0 and no enum list.
        /// </summary>
        private static void addTaskChildrenCountProperty(Type type, Class implClass)
        {
            Property p = null;
            // This gate is higher than the others. A server at 0x48 or 0x49 gets flag and read
            // status but no children count, and one at 0x4a or above gets all of them.
            if (type.getServer().getRevisionLevel() >= 0x4a)
            {
                p = new Property(type, 0x30f005, 0, "ChildrenCount", 
                    com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.TASK_CHILDREN_COUNT), 1, -1, 
                        new com.quavavio.starteam.vts.pickle.Variant(0), null);
                p.setMethod(findMethod(implClass, "getChildrenCount"));
                type.addProperty(p);
                PropertyNames pnames = type.getServer().getPropertyNames();
                p.setDependentProperties(new Property[] { type.propertyForName(pnames.OBJECT_ID), 
                    type.propertyForName(pnames.TASK_PARENT_ID) });
            }
        }

        /// <summary>
        /// Order for tasks: generic, read status, flag, children count, then Is Replicated (always)
        /// and IsMyTask (revision 0x48 or more). Each optional helper checks its own gate.
        /// </summary>
        private static void addTaskProperties(Type type, Class taskClass)
        {
            PropertyNames pnames = type.getServer().getPropertyNames();
            addGenericProperties(type, taskClass);
            addReadStatusProperty(type, taskClass);
            addFlagProperty(type, taskClass);
            addTaskChildrenCountProperty(type, taskClass);
            // Is Replicated is numeric (type 1, default 0, no enum list) and depends only on the
            // task origin property.
            Property p = new Property(type, 0x300000, 0, "Is Replicated", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.TASK_IS_REPLICATED), 1, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(0), null);
            p.setMethod(findMethod(taskClass, "isReplicated"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.TASK_ORIGIN) });
            if (type.getServer().getRevisionLevel() >= 0x48)
            {
                // IsMyTask is a yes/no enum derived from the task's resource count and resource
                // ids.
                p = new Property(type, 0x300001, 0, "StTaskIsMyTask", 
                    com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.TASK_IS_MY_TASK), 2, -1, 
                        new com.quavavio.starteam.vts.pickle.Variant(0), new com.quavavio.starteam.vts.pickle.Enum[] { 
                        new com.quavavio.starteam.vts.pickle.Enum(0, 0, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.TASK_IS_MY_TASK_NO), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(1, 1, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.TASK_IS_MY_TASK_YES), 0) });
                p.setMethod(findMethod(taskClass, "getIsMyTask"));
                type.addProperty(p);
                p.setDependentProperties(new Property[] { type.propertyForName(pnames.TASK_RESOURCE_COUNT), 
                    type.propertyForName(pnames.TASK_RESOURCE_IDS) });
            }
        }

        /// <summary>
        /// Same id 0x30f005 and caption style as the task version, but the parent link is
        /// TOPIC_PARENT and the label comes from the topic resource.
        /// </summary>
        private static void addTopicChildrenCountProperty(Type type, Class implClass)
        {
            Property p = null;
            if (type.getServer().getRevisionLevel() >= 0x4a)
            {
                p = new Property(type, 0x30f005, 0, "ChildrenCount", 
                    com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.TOPIC_CHILDREN_COUNT), 1, -1, 
                        new com.quavavio.starteam.vts.pickle.Variant(0), null);
                p.setMethod(findMethod(implClass, "getChildrenCount"));
                type.addProperty(p);
                PropertyNames pnames = type.getServer().getPropertyNames();
                p.setDependentProperties(new Property[] { type.propertyForName(pnames.OBJECT_ID), 
                    type.propertyForName(pnames.TOPIC_PARENT) });
            }
        }

        /// <summary>
        /// Order for topics: generic, read status, flag, children count, Type (always) and
        /// AmIRecipient (revision 0x48 or more). Topic-specific ids are 0x300001 and 0x300002. No
        /// topic property uses 0x300000.
        /// </summary>
        private static void addTopicProperties(Type type, Class topicClass)
        {
            PropertyNames pnames = type.getServer().getPropertyNames();
            addGenericProperties(type, topicClass);
            addReadStatusProperty(type, topicClass);
            addFlagProperty(type, topicClass);
            addTopicChildrenCountProperty(type, topicClass);
            // Type tells a topic from a response, with topic as value 0 and response as 1, and
            // depends only on the parent link.
            Property p = new Property(type, 0x300001, 0, "Type", 
                com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.TOPIC_TYPE), 2, -1, 
                    new com.quavavio.starteam.vts.pickle.Variant(0), new com.quavavio.starteam.vts.pickle.Enum[] { 
                        new com.quavavio.starteam.vts.pickle.Enum(0, 0, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.TOPIC_TYPE_TOPIC), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(1, 1, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.TOPIC_TYPE_RESPONSE), 0) });
            p.setMethod(findMethod(topicClass, "getTopicType"));
            type.addProperty(p);
            p.setDependentProperties(new Property[] { type.propertyForName(pnames.TOPIC_PARENT) });
            if (type.getServer().getRevisionLevel() >= 0x48)
            {
                // AmIRecipient is derived from the recipient count and recipient ids.
                p = new Property(type, 0x300002, 0, "AmIRecipient", 
                    com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.TOPIC_AM_I_RECIPIENT), 2, -1, 
                        new com.quavavio.starteam.vts.pickle.Variant(0), new com.quavavio.starteam.vts.pickle.Enum[] { 
                        new com.quavavio.starteam.vts.pickle.Enum(0, 0, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.AM_I_RECIPIENT_NO), 0), 
                        new com.quavavio.starteam.vts.pickle.Enum(1, 1, 
                            com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.AM_I_RECIPIENT_YES), 0) });
                p.setMethod(findMethod(topicClass, "getAmIRecipient"));
                type.addProperty(p);
                p.setDependentProperties(new Property[] { type.propertyForName(pnames.RECIPIENT_COUNT), 
                    type.propertyForName(pnames.RECIPIENT_IDS) });
            }
        }

        /// <summary>
        /// Audit ids here repeat the literals used in addAuditProperties: 0x300004 is Class Name 2
        /// and 0x300006 is Class Name 3.
        /// </summary>
        internal const int AUDIT_CLASS2_NAME_ID = 0x300004;
        internal static string AUDIT_CLASS2_NAME_method;
        internal static string AUDIT_CLASS2_NAME_name;
        internal const int AUDIT_CLASS3_NAME_ID = 0x300006;
        internal static string AUDIT_CLASS3_NAME_method;
        internal static string AUDIT_CLASS3_NAME_name;
        internal const int AUDIT_CLASS_NAME_ID = 0x300001;
        internal static string AUDIT_CLASS_NAME_method;
        internal static string AUDIT_CLASS_NAME_name;
        /// <summary>
        /// 0x300003 and 0x300005 are the Item 2 and Item 3 descriptors. 0x300000 is the first Item.
        /// </summary>
        internal const int AUDIT_DESCRIPTOR2_ID = 0x300003;
        internal static string AUDIT_DESCRIPTOR2_method;
        internal static string AUDIT_DESCRIPTOR2_name;
        internal const int AUDIT_DESCRIPTOR3_ID = 0x300005;
        internal static string AUDIT_DESCRIPTOR3_method;
        internal static string AUDIT_DESCRIPTOR3_name;
        internal const int AUDIT_DESCRIPTOR_ID = 0x300000;
        internal static string AUDIT_DESCRIPTOR_method;
        internal static string AUDIT_DESCRIPTOR_name;
        /// <summary>
        /// 0x300002 matches the audit Folder property.
        /// </summary>
        internal const int AUDIT_FOLDER_ID = 0x300002;
        internal static string AUDIT_FOLDER;
        /// <summary>
        /// Shared-property ids 0x30f000–0x30f005: folder path, new revision comment, lock state,
        /// read status, flag and children count, in that order.
        /// </summary>
        internal const int CLIENTPROP_CHILDREN_COUNT_id = 0x30f005;
        internal static string CLIENTPROP_CHILDREN_COUNT_method;
        internal static string CLIENTPROP_CHILDREN_COUNT_name;
        internal const int CLIENTPROP_FLAG_id = 0x30f004;
        internal static string CLIENTPROP_FLAG_method;
        internal static string CLIENTPROP_FLAG_name;
        internal static string CLIENTPROP_FOLDER_PATH;
        internal const int CLIENTPROPID_FOLDER_PATH = 0x30f000;
        internal static string CLIENTPROP_FOLDER_PATH_method;
        /// <summary>
        /// The shared ids have low 16 bits in this range. For example, 0x30f004 &amp; 0xffff is
        /// 0xf004, between 0xf000 and 0xffff, while a type-specific id such as 0x300012 has low
        /// bits 0x0012, below the minimum.
        /// </summary>
        internal const int CLIENTPROP_MAX_ID = 0xffff;
        internal const int CLIENTPROP_MIN_ID = 0xf000;
        internal const int CLIENTPROP_NEW_REVISION_COMMENT_id = 0x30f001;
        internal static string CLIENTPROP_NEW_REVISION_COMMENT_method;
        internal static string CLIENTPROP_NEW_REVISION_COMMENT_name;
        internal const int CLIENTPROP_READ_STATUS_id = 0x30f003;
        internal static string CLIENTPROP_READ_STATUS_method;
        internal static string CLIENTPROP_READ_STATUS_name;
        internal const int CLIENTPROP_USER_LOCK_STATE_id = 0x30f002;
        internal static string CLIENTPROP_USER_LOCK_STATE_method;
        internal static string CLIENTPROP_USER_LOCK_STATE_name;
        /// <summary>
        /// Change-request Folder id, the same value as the file Extension and task Is Replicated
        /// ids. Each belongs to a different type.
        /// </summary>
        internal const int CT_FOLDER_ID = 0x300000;
        internal static string CT_FOLDER;
        /// <summary>
        /// File ids from here down repeat the literals in addFileProperties. For example,
        /// FT_STATUS_ID 0x300005 is Status and FT_LOCAL_PATH_ID 0x300012 is the highest file id.
        /// </summary>
        internal const int FT_EXTENSION_ID = 0x300000;
        internal static string EXTENSION_method;
        internal static string FT_EXTENSION;
        internal const int FT_FOLDER_ID = 0x300003;
        internal static string FOLDER_method;
        internal static string FT_FOLDER;
        internal const int FT_LOCAL_EXECUTABLE_ID = 0x300010;
        internal static string LOCAL_EXECUTABLE_method;
        internal static string FT_LOCAL_EXECUTABLE;
        internal const int FT_LOCAL_FILE_EXISTS_ID = 0x300006;
        internal static string LOCAL_FILE_EXISTS_method;
        internal static string FT_LOCAL_FILE_EXISTS;
        internal const int FT_LOCAL_NAME_ID = 0x300011;
        internal static string LOCAL_NAME_method;
        internal static string FT_LOCAL_NAME;
        internal const int FT_LOCAL_PATH_ID = 0x300012;
        internal static string LOCAL_PATH_method;
        internal static string FT_LOCAL_PATH;
        internal const int FT_LOCAL_SIZE_ID = 0x300001;
        internal static string LOCAL_SIZE_method;
        internal static string FT_LOCAL_SIZE;
        internal const int FT_LOCAL_TIMESTAMP_ID = 0x300002;
        internal static string LOCAL_TIMESTAMP_method;
        internal static string FT_LOCAL_TIMESTAMP;
        internal const int FT_PATH_ID = 0x300004;
        internal static string PATH_method;
        internal static string FT_PATH;
        internal const int FT_STATUS_ID = 0x300005;
        internal static string STATUS_method;
        internal static string FT_STATUS;
        /// <summary>
        /// The sync ids 0x300008–0x30000f are given out in a different order in addFileProperties
        /// than their numeric order here.
        /// </summary>
        internal const int FT_SYNC_CONTENT_VER_ID = 0x30000d;
        internal static string SYNC_CONTENT_VER_method;
        internal static string FT_SYNC_CONTENT_VER;
        internal const int FT_SYNC_KNOWN_ID = 0x30000f;
        internal static string SYNC_KNOWN_method;
        internal static string FT_SYNC_KNOWN;
        internal const int FT_SYNC_MD5_ID = 0x30000b;
        internal static string SYNC_MD5_method;
        internal static string FT_SYNC_MD5;
        internal const int FT_SYNC_OBJECT_VER_ID = 0x30000e;
        internal static string SYNC_OBJECT_VER_method;
        internal static string FT_SYNC_OBJECT_VER;
        internal const int FT_SYNC_ON_ROOT_PATH_ID = 0x30000c;
        internal static string SYNC_ON_ROOT_PATH_method;
        internal static string FT_SYNC_ON_ROOT_PATH;
        internal const int FT_SYNC_PATH_VER_ID = 0x300008;
        internal static string SYNC_PATH_VER_method;
        internal static string FT_SYNC_PATH_VER;
        internal const int FT_SYNC_SIZE_ID = 0x30000a;
        internal static string SYNC_SIZE_method;
        internal static string FT_SYNC_SIZE;
        internal const int FT_SYNC_TIME_ID = 0x300009;
        internal static string SYNC_TIME_method;
        internal static string FT_SYNC_TIME;
        internal const int FT_VIEW_VER_ID = 0x300007;
        internal static string VIEW_VER_method;
        internal static string FT_VIEW_VER;
        internal static string STR_EMPTY;
        /// <summary>
        /// Task ids: IsMyTask 0x300001 and Is Replicated 0x300000, matching addTaskProperties.
        /// </summary>
        internal const int TASK_IS_MY_TASK_id = 0x300001;
        internal static string TASK_IS_MY_TASK_method;
        internal static string TASK_IS_MY_TASK_name;
        internal const int TASK_IS_REPLICATED_ID = 0x300000;
        internal static string TASK_IS_REPLICATED_method;
        internal static string TASK_IS_REPLICATED;
        /// <summary>
        /// Topic ids: AmIRecipient 0x300002 and Type 0x300001, matching addTopicProperties.
        /// </summary>
        internal const int TOPIC_AM_I_RECIPIENT_id = 0x300002;
        internal static string TOPIC_AM_I_RECIPIENT_method;
        internal static string TOPIC_AM_I_RECIPIENT_name;
        internal const int TOPIC_TYPE_ID = 0x300001;
        internal static string TOPIC_TYPE_method;
        internal static string TOPIC_TYPE_name;
    }
}
