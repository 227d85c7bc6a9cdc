/*
 * Presents the string values held by a wrapped com.quavavio.starteam.PropertyNames object as .NET
 * properties, one per member, and each getter reads the same-named member of that object on every
 * access. Any java.lang.Throwable raised during an access is passed to Wrapper.Wrap, and the
 * result is thrown in its place. Instances come from the public constructor or from the static
 * Wrap, which returns null for null. They convert back to the wrapped type through the implicit
 * operator or through IWrapper.Unwrap. ToString, Equals and GetHashCode all defer to the wrapped
 * object, and the static constructor runs SDKWrapper.Init before the type is first used.
 */
using System;
using com.quavavio.starteam;
using java.util;
#region ComClass_Imports
#endregion
namespace Elrevia.StarTeam
{
    /// <summary>
    /// Container class for property names.
    /// </summary>
    public class PropertyNames : Elrevia.StarTeam.Util.JSharp.IWrapper
    {
        /// <summary>
        /// The runtime runs this once, before the first instance is created or any static member
        /// such as Wrap or the implicit operator is used. SDKWrapper.Init therefore always runs
        /// before any code here touches a com.quavavio.starteam object. Moving that call into the
        /// instance constructor would let the static Wrap path run before it when Wrap receives
        /// null, because no instance is then built.
        /// </summary>
        static PropertyNames() { SDKWrapper.Init(); }

        #region generated_from_impl
        /// <summary>
        /// Every property from here to REV_VIEW_ID has this shape. It reads the member of m_impl
        /// with the identical name and returns that string unchanged, without caching, so each
        /// access goes back to the wrapped object. Because these are instance properties, callers
        /// need a PropertyNames instance rather than the class name to read them. To add one, the
        /// wrapped type must have a member with the same name, and the try/catch must be kept so
        /// that Java throwables leave through Wrapper.Wrap.
        /// </summary>
        public string OBJECT_ID
        {
            // Only a java.lang.Throwable is caught here. The object returned by Wrapper.Wrap(t) is
            // what the caller receives, so callers must catch whatever exception type that helper
            // produces, not the Java type. Other exceptions thrown by the property read are not
            // handled by this block.
            get { try { return m_impl.OBJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// Read-only, like nearly every property here, because it has no setter. Assigning to it
        /// from .NET code does not compile.
        /// </summary>
        public string CREATED_TIME
        {
            get { try { return m_impl.CREATED_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CREATED_USER_ID
        {
            get { try { return m_impl.CREATED_USER_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string DELETED_TIME
        {
            get { try { return m_impl.DELETED_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string DELETED_USER_ID
        {
            get { try { return m_impl.DELETED_USER_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string MODIFIED_TIME
        {
            get { try { return m_impl.MODIFIED_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string END_MODIFIED_TIME
        {
            get { try { return m_impl.END_MODIFIED_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string MODIFIED_USER_ID
        {
            get { try { return m_impl.MODIFIED_USER_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The value is returned as a string like every other member, with no parsing into a number
        /// here. Any conversion is left to the caller.
        /// </summary>
        public string REVISION_NUMBER
        {
            get { try { return m_impl.REVISION_NUMBER; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string COMMENT_ID
        {
            get { try { return m_impl.COMMENT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string COMMENT
        {
            get { try { return m_impl.COMMENT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string SHORT_COMMENT
        {
            get { try { return m_impl.SHORT_COMMENT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string ROOT_OBJECT_ID
        {
            get { try { return m_impl.ROOT_OBJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PARENT_OBJECT_ID
        {
            get { try { return m_impl.PARENT_OBJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PARENT_REVISION
        {
            get { try { return m_impl.PARENT_REVISION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PATH_REVISION
        {
            get { try { return m_impl.PATH_REVISION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REVISION_FLAGS
        {
            get { try { return m_impl.REVISION_FLAGS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string VIEW_ID
        {
            get { try { return m_impl.VIEW_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string DOTNOTATION_ID
        {
            get { try { return m_impl.DOTNOTATION_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string DOTNOTATION
        {
            get { try { return m_impl.DOTNOTATION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CONFIGURATION_TIME
        {
            get { try { return m_impl.CONFIGURATION_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string BRANCH_ON_CHANGE
        {
            get { try { return m_impl.BRANCH_ON_CHANGE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string BRANCH_STATE
        {
            get { try { return m_impl.BRANCH_STATE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string EXCLUSIVE_LOCKER
        {
            get { try { return m_impl.EXCLUSIVE_LOCKER; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// This sits among the general members and not with the FOLDER_ group further down.
        /// Declaration order has no effect, because every lookup goes by member name on m_impl.
        /// </summary>
        public string FOLDER_PATH
        {
            get { try { return m_impl.FOLDER_PATH; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string NON_EXCLUSIVE_LOCKERS
        {
            get { try { return m_impl.NON_EXCLUSIVE_LOCKERS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string MY_LOCK
        {
            get { try { return m_impl.MY_LOCK; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string READ_ONLY
        {
            get { try { return m_impl.READ_ONLY; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FLAG
        {
            get { try { return m_impl.FLAG; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FLAG_USER_LIST
        {
            get { try { return m_impl.FLAG_USER_LIST; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string SHARE_STATE
        {
            get { try { return m_impl.SHARE_STATE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string ATTACHMENT_COUNT
        {
            get { try { return m_impl.ATTACHMENT_COUNT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string ATTACHMENT_IDS
        {
            get { try { return m_impl.ATTACHMENT_IDS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string ATTACHMENT_NAMES
        {
            get { try { return m_impl.ATTACHMENT_NAMES; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string RECIPIENT_COUNT
        {
            get { try { return m_impl.RECIPIENT_COUNT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string RECIPIENT_IDS
        {
            get { try { return m_impl.RECIPIENT_IDS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string RECIPIENT_NAMES
        {
            get { try { return m_impl.RECIPIENT_NAMES; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AM_I_RECIPIENT
        {
            get { try { return m_impl.AM_I_RECIPIENT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string READ_STATUS
        {
            get { try { return m_impl.READ_STATUS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string READ_STATUS_USER_LIST
        {
            get { try { return m_impl.READ_STATUS_USER_LIST; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The AUDIT_ group starts here, and more AUDIT_TARGET_ and AUDIT_ITEM_ members appear near
        /// the end of the region. Each one forwards to its same-named member without change and has
        /// no setter.
        /// </summary>
        public string AUDIT_FOLDER_VMID
        {
            get { try { return m_impl.AUDIT_FOLDER_VMID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_CLASS_ID
        {
            get { try { return m_impl.AUDIT_CLASS_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_EVENT_ID
        {
            get { try { return m_impl.AUDIT_EVENT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_PROJECT_ID
        {
            get { try { return m_impl.AUDIT_PROJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_OBJECT_ID
        {
            get { try { return m_impl.AUDIT_OBJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_USER_ID
        {
            get { try { return m_impl.AUDIT_USER_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_DESCRIPTOR
        {
            get { try { return m_impl.AUDIT_DESCRIPTOR; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_CLASS_NAME
        {
            get { try { return m_impl.AUDIT_CLASS_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The numbered suffixes are part of the wrapped member names and are copied as they stand.
        /// Each numbered getter reads its own member and shares nothing with the unnumbered one
        /// above it.
        /// </summary>
        public string AUDIT_DESCRIPTOR2
        {
            get { try { return m_impl.AUDIT_DESCRIPTOR2; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_CLASS2_NAME
        {
            get { try { return m_impl.AUDIT_CLASS2_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_DESCRIPTOR3
        {
            get { try { return m_impl.AUDIT_DESCRIPTOR3; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_CLASS3_NAME
        {
            get { try { return m_impl.AUDIT_CLASS3_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_FOLDER
        {
            get { try { return m_impl.AUDIT_FOLDER; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The CR_ group starts here. Like the rest, these getters add no validation or mapping of
        /// their own, and a null or empty string from m_impl reaches the caller as is.
        /// </summary>
        public string CR_SYNOPSIS
        {
            get { try { return m_impl.CR_SYNOPSIS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_TYPE
        {
            get { try { return m_impl.CR_TYPE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_STATUS
        {
            get { try { return m_impl.CR_STATUS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_SEVERITY
        {
            get { try { return m_impl.CR_SEVERITY; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_PLATFORM
        {
            get { try { return m_impl.CR_PLATFORM; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_CATEGORY
        {
            get { try { return m_impl.CR_CATEGORY; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_COMPONENT
        {
            get { try { return m_impl.CR_COMPONENT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_EXTERNAL_REFERENCE
        {
            get { try { return m_impl.CR_EXTERNAL_REFERENCE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_ADDRESSED_IN
        {
            get { try { return m_impl.CR_ADDRESSED_IN; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_ADDRESSED_BY
        {
            get { try { return m_impl.CR_ADDRESSED_BY; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_ENTERED_BY
        {
            get { try { return m_impl.CR_ENTERED_BY; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_ENTERED_ON
        {
            get { try { return m_impl.CR_ENTERED_ON; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_LAST_BUILD_TESTED
        {
            get { try { return m_impl.CR_LAST_BUILD_TESTED; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_RESPONSIBILITY
        {
            get { try { return m_impl.CR_RESPONSIBILITY; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_PRIORITY
        {
            get { try { return m_impl.CR_PRIORITY; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_DESCRIPTION
        {
            get { try { return m_impl.CR_DESCRIPTION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_TEST_COMMAND
        {
            get { try { return m_impl.CR_TEST_COMMAND; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_WORK_AROUND
        {
            get { try { return m_impl.CR_WORK_AROUND; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_FIX
        {
            get { try { return m_impl.CR_FIX; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_CHANGE_NUMBER
        {
            get { try { return m_impl.CR_CHANGE_NUMBER; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_CLOSED_ON
        {
            get { try { return m_impl.CR_CLOSED_ON; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_RESOLVED_ON
        {
            get { try { return m_impl.CR_RESOLVED_ON; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_VERIFIED_ON
        {
            get { try { return m_impl.CR_VERIFIED_ON; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_ADDRESSED_IN_VIEW
        {
            get { try { return m_impl.CR_ADDRESSED_IN_VIEW; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string CR_FOLDER
        {
            get { try { return m_impl.CR_FOLDER; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The FILE_ group starts here. The getters only pass strings through and do not touch the
        /// local file system; any work behind a value happens inside the wrapped object's member.
        /// </summary>
        public string FILE_DESCRIPTION
        {
            get { try { return m_impl.FILE_DESCRIPTION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_ARCHIVE_PATH
        {
            get { try { return m_impl.FILE_ARCHIVE_PATH; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_ARCHIVE_TYPE
        {
            get { try { return m_impl.FILE_ARCHIVE_TYPE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_ARCHIVE_FORMAT
        {
            get { try { return m_impl.FILE_ARCHIVE_FORMAT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_ARCHIVE_NAME
        {
            get { try { return m_impl.FILE_ARCHIVE_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_HIVE_ID
        {
            get { try { return m_impl.FILE_HIVE_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_COMPRESSION_LEVEL
        {
            get { try { return m_impl.FILE_COMPRESSION_LEVEL; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_CONTENT_REVISION
        {
            get { try { return m_impl.FILE_CONTENT_REVISION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_EOL_CHARACTER
        {
            get { try { return m_impl.FILE_EOL_CHARACTER; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The doubled FILE_ prefix is the wrapped member's own name. Renaming the property here
        /// without matching the wrapped member would break the build, because the getter refers to
        /// that member by name.
        /// </summary>
        public string FILE_FILE_TIME_AT_CHECKIN
        {
            get { try { return m_impl.FILE_FILE_TIME_AT_CHECKIN; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_ENCODING
        {
            get { try { return m_impl.FILE_ENCODING; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_MD5_CHECKSUM
        {
            get { try { return m_impl.FILE_MD5_CHECKSUM; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_NAME
        {
            get { try { return m_impl.FILE_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_PROJECT_ID
        {
            get { try { return m_impl.FILE_PROJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_PVCS_REVISION
        {
            get { try { return m_impl.FILE_PVCS_REVISION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_SIZE
        {
            get { try { return m_impl.FILE_SIZE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_STORAGE_TYPE
        {
            get { try { return m_impl.FILE_STORAGE_TYPE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_VAULT_BRANCH_VERSION
        {
            get { try { return m_impl.FILE_VAULT_BRANCH_VERSION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_EXECUTABLE
        {
            get { try { return m_impl.FILE_EXECUTABLE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_EXTENSION
        {
            get { try { return m_impl.FILE_EXTENSION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_FOLDER
        {
            get { try { return m_impl.FILE_FOLDER; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_PATH
        {
            get { try { return m_impl.FILE_PATH; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_SYNC_MD5
        {
            get { try { return m_impl.FILE_SYNC_MD5; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_SYNC_TIME
        {
            get { try { return m_impl.FILE_SYNC_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_LOCAL_TIMESTAMP
        {
            get { try { return m_impl.FILE_LOCAL_TIMESTAMP; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_STATUS
        {
            get { try { return m_impl.FILE_STATUS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_LOCAL_FILE_EXISTS
        {
            get { try { return m_impl.FILE_LOCAL_FILE_EXISTS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_SYNC_KNOWN
        {
            get { try { return m_impl.FILE_SYNC_KNOWN; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_SYNC_ON_ROOT_PATH
        {
            get { try { return m_impl.FILE_SYNC_ON_ROOT_PATH; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_LOCAL_SIZE
        {
            get { try { return m_impl.FILE_LOCAL_SIZE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_VIEW_VERSION
        {
            get { try { return m_impl.FILE_VIEW_VERSION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_SYNC_PATH_VERSION
        {
            get { try { return m_impl.FILE_SYNC_PATH_VERSION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_SYNC_SIZE
        {
            get { try { return m_impl.FILE_SYNC_SIZE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_SYNC_CONTENT_VERSION
        {
            get { try { return m_impl.FILE_SYNC_CONTENT_VERSION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_SYNC_OBJECT_VERSION
        {
            get { try { return m_impl.FILE_SYNC_OBJECT_VERSION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_LOCAL_EXECUTABLE
        {
            get { try { return m_impl.FILE_LOCAL_EXECUTABLE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_LOCAL_NAME
        {
            get { try { return m_impl.FILE_LOCAL_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FILE_LOCAL_PATH
        {
            get { try { return m_impl.FILE_LOCAL_PATH; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The FOLDER_ group starts here. These getters are separate from the FOLDER_PATH getter
        /// declared earlier and read different members of m_impl.
        /// </summary>
        public string FOLDER_NAME
        {
            get { try { return m_impl.FOLDER_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FOLDER_DESCRIPTION
        {
            get { try { return m_impl.FOLDER_DESCRIPTION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FOLDER_WORKING_FOLDER
        {
            get { try { return m_impl.FOLDER_WORKING_FOLDER; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FOLDER_EXCLUDE_FLAGS
        {
            get { try { return m_impl.FOLDER_EXCLUDE_FLAGS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FOLDER_EXCLUDE_SPEC
        {
            get { try { return m_impl.FOLDER_EXCLUDE_SPEC; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string FOLDER_CREATE_PROJECT_ID
        {
            get { try { return m_impl.FOLDER_CREATE_PROJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The LABEL_ group starts here. Each getter forwards to its same-named member and has no
        /// setter.
        /// </summary>
        public string LABEL_PROJECT_ID
        {
            get { try { return m_impl.LABEL_PROJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string LABEL_VIEW_ID
        {
            get { try { return m_impl.LABEL_VIEW_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string LABEL_NAME
        {
            get { try { return m_impl.LABEL_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string LABEL_DESCRIPTION
        {
            get { try { return m_impl.LABEL_DESCRIPTION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string LABEL_MEMBER_ID
        {
            get { try { return m_impl.LABEL_MEMBER_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The repeated LABEL_ word is part of the wrapped member's name. It is kept so the getter
        /// binds to that member.
        /// </summary>
        public string LABEL_LABEL_TIME
        {
            get { try { return m_impl.LABEL_LABEL_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string LABEL_FLAGS
        {
            get { try { return m_impl.LABEL_FLAGS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The PROJECT_ group starts here. All of its members are read-only strings taken directly
        /// from m_impl.
        /// </summary>
        public string PROJECT_NAME
        {
            get { try { return m_impl.PROJECT_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_DESCRIPTION
        {
            get { try { return m_impl.PROJECT_DESCRIPTION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_COMPACTION
        {
            get { try { return m_impl.PROJECT_COMPACTION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_ENCRYPTION
        {
            get { try { return m_impl.PROJECT_ENCRYPTION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_MAIL
        {
            get { try { return m_impl.PROJECT_MAIL; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_DEFAULT_VIEW_ID
        {
            get { try { return m_impl.PROJECT_DEFAULT_VIEW_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_TYPE
        {
            get { try { return m_impl.PROJECT_TYPE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The two numbered CONFIGSOURCE getters read two distinct members of m_impl, and neither
        /// is derived from the other.
        /// </summary>
        public string PROJECT_CONFIGSOURCE1
        {
            get { try { return m_impl.PROJECT_CONFIGSOURCE1; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_CONFIGSOURCE2
        {
            get { try { return m_impl.PROJECT_CONFIGSOURCE2; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_KEYWORD_EXTENSIONS
        {
            get { try { return m_impl.PROJECT_KEYWORD_EXTENSIONS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_USE_KEYWORDS
        {
            get { try { return m_impl.PROJECT_USE_KEYWORDS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_FORCE_CHECKIN_REASON
        {
            get { try { return m_impl.PROJECT_FORCE_CHECKIN_REASON; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_REQUIRE_LOCK_FOR_CHECKIN
        {
            get { try { return m_impl.PROJECT_REQUIRE_LOCK_FOR_CHECKIN; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_MARK_UNLOCKED_FILES_READ_ONLY
        {
            get { try { return m_impl.PROJECT_MARK_UNLOCKED_FILES_READ_ONLY; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_PROCESS_REQUIRED
        {
            get { try { return m_impl.PROJECT_PROCESS_REQUIRED; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_PROCESS_SELECT_CR
        {
            get { try { return m_impl.PROJECT_PROCESS_SELECT_CR; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_PROCESS_SHOW_CR_OPEN
        {
            get { try { return m_impl.PROJECT_PROCESS_SHOW_CR_OPEN; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_PROCESS_SHOW_CR_IN_PROGRESS
        {
            get { try { return m_impl.PROJECT_PROCESS_SHOW_CR_IN_PROGRESS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_PROCESS_SELECT_TASK
        {
            get { try { return m_impl.PROJECT_PROCESS_SELECT_TASK; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_PROCESS_SHOW_TASK_READY
        {
            get { try { return m_impl.PROJECT_PROCESS_SHOW_TASK_READY; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROJECT_PROCESS_SHOW_TASK_IN_PROGRESS
        {
            get { try { return m_impl.PROJECT_PROCESS_SHOW_TASK_IN_PROGRESS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The PROMOTIONMODEL_ group starts here. The PROMOTIONSTATE_ getters follow it and read
        /// separate members of m_impl.
        /// </summary>
        public string PROMOTIONMODEL_NAME
        {
            get { try { return m_impl.PROMOTIONMODEL_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROMOTIONMODEL_DESCRIPTION
        {
            get { try { return m_impl.PROMOTIONMODEL_DESCRIPTION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROMOTIONMODEL_STATE_COUNT
        {
            get { try { return m_impl.PROMOTIONMODEL_STATE_COUNT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROMOTIONMODEL_STATE_IDS
        {
            get { try { return m_impl.PROMOTIONMODEL_STATE_IDS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The PROMOTIONSTATE_ group starts here. Like the others, it forwards each read unchanged.
        /// </summary>
        public string PROMOTIONSTATE_NAME
        {
            get { try { return m_impl.PROMOTIONSTATE_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROMOTIONSTATE_DESCRIPTION
        {
            get { try { return m_impl.PROMOTIONSTATE_DESCRIPTION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string PROMOTIONSTATE_LABEL_ID
        {
            get { try { return m_impl.PROMOTIONSTATE_LABEL_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The REF_ group starts here. These getters read members separate from the unprefixed
        /// CREATED_TIME, MODIFIED_TIME and similar members near the top, even where the rest of the
        /// name matches.
        /// </summary>
        public string REF_CREATED_TIME
        {
            get { try { return m_impl.REF_CREATED_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_CREATED_USER_ID
        {
            get { try { return m_impl.REF_CREATED_USER_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_MODIFIED_TIME
        {
            get { try { return m_impl.REF_MODIFIED_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_END_MODIFIED_TIME
        {
            get { try { return m_impl.REF_END_MODIFIED_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_MODIFIED_USER_ID
        {
            get { try { return m_impl.REF_MODIFIED_USER_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_DELETED_TIME
        {
            get { try { return m_impl.REF_DELETED_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_DELETED_USER_ID
        {
            get { try { return m_impl.REF_DELETED_USER_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_PROJECT_ID
        {
            get { try { return m_impl.REF_PROJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_PROJECT_NAME
        {
            get { try { return m_impl.REF_PROJECT_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_VIEW_ID
        {
            get { try { return m_impl.REF_VIEW_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_VIEW_PATH
        {
            get { try { return m_impl.REF_VIEW_PATH; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_FOLDER_ITEM_ID
        {
            get { try { return m_impl.REF_FOLDER_ITEM_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_FOLDER_PATH
        {
            get { try { return m_impl.REF_FOLDER_PATH; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_ITEM_ID
        {
            get { try { return m_impl.REF_ITEM_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_ITEM_OBJECT_ID
        {
            get { try { return m_impl.REF_ITEM_OBJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_ITEM_REVISION
        {
            get { try { return m_impl.REF_ITEM_REVISION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_FLAGS
        {
            get { try { return m_impl.REF_FLAGS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REF_DERIVED_COUNT
        {
            get { try { return m_impl.REF_DERIVED_COUNT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The TASK_ group starts here and runs until the TASKDEPENDENCY_ members. Every getter in
        /// it is read-only and forwards by name.
        /// </summary>
        public string TASK_ESTIMATED_HOURS_VARIANCE
        {
            get { try { return m_impl.TASK_ESTIMATED_HOURS_VARIANCE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_ESTIMATED_START_VARIANCE
        {
            get { try { return m_impl.TASK_ESTIMATED_START_VARIANCE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_ESTIMATED_FINISH_VARIANCE
        {
            get { try { return m_impl.TASK_ESTIMATED_FINISH_VARIANCE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_PARENT_ID
        {
            get { try { return m_impl.TASK_PARENT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_DURATION
        {
            get { try { return m_impl.TASK_DURATION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_NUMBER
        {
            get { try { return m_impl.TASK_NUMBER; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_NEEDS_ATTENTION
        {
            get { try { return m_impl.TASK_NEEDS_ATTENTION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_NAME
        {
            get { try { return m_impl.TASK_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_ATTENTION_NOTES
        {
            get { try { return m_impl.TASK_ATTENTION_NOTES; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_NOTES
        {
            get { try { return m_impl.TASK_NOTES; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_PERCENT_COMPLETE
        {
            get { try { return m_impl.TASK_PERCENT_COMPLETE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_MILESTONE
        {
            get { try { return m_impl.TASK_MILESTONE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_TYPE
        {
            get { try { return m_impl.TASK_TYPE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_PRIORITY
        {
            get { try { return m_impl.TASK_PRIORITY; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_CONSTRAINT_TYPE
        {
            get { try { return m_impl.TASK_CONSTRAINT_TYPE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_CONSTRAINT_DATE
        {
            get { try { return m_impl.TASK_CONSTRAINT_DATE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_RESPONSIBILITY
        {
            get { try { return m_impl.TASK_RESPONSIBILITY; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_GUID
        {
            get { try { return m_impl.TASK_GUID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_ESTIMATED_HOURS
        {
            get { try { return m_impl.TASK_ESTIMATED_HOURS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_UNIQUE_ID
        {
            get { try { return m_impl.TASK_UNIQUE_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_ESTIMATED_START
        {
            get { try { return m_impl.TASK_ESTIMATED_START; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_WBS_CODE
        {
            get { try { return m_impl.TASK_WBS_CODE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_ESTIMATED_FINISH
        {
            get { try { return m_impl.TASK_ESTIMATED_FINISH; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_MSPROJECT_FILENAME
        {
            get { try { return m_impl.TASK_MSPROJECT_FILENAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_ACTUAL_HOURS
        {
            get { try { return m_impl.TASK_ACTUAL_HOURS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_MSPROJECT_LAST_UPDATE
        {
            get { try { return m_impl.TASK_MSPROJECT_LAST_UPDATE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_ACTUAL_START
        {
            get { try { return m_impl.TASK_ACTUAL_START; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_ACTUAL_FINISH
        {
            get { try { return m_impl.TASK_ACTUAL_FINISH; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_RESOURCE_COUNT
        {
            get { try { return m_impl.TASK_RESOURCE_COUNT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_RESOURCE_IDS
        {
            get { try { return m_impl.TASK_RESOURCE_IDS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_CHILDREN_COUNT
        {
            get { try { return m_impl.TASK_CHILDREN_COUNT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_WORKRECORD_COUNT
        {
            get { try { return m_impl.TASK_WORKRECORD_COUNT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_IS_REPLICATED
        {
            get { try { return m_impl.TASK_IS_REPLICATED; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_RESOURCE_NAMES
        {
            get { try { return m_impl.TASK_RESOURCE_NAMES; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_IS_MY_TASK
        {
            get { try { return m_impl.TASK_IS_MY_TASK; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_ORIGIN
        {
            get { try { return m_impl.TASK_ORIGIN; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_STATUS
        {
            get { try { return m_impl.TASK_STATUS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASK_WORK_DEPENDENCY_LAST_UPDATE
        {
            get { try { return m_impl.TASK_WORK_DEPENDENCY_LAST_UPDATE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The TASKDEPENDENCY_ group starts here. Its getters read members separate from the TASK_
        /// members above, despite the shared prefix.
        /// </summary>
        public string TASKDEPENDENCY_TASK_ID
        {
            get { try { return m_impl.TASKDEPENDENCY_TASK_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASKDEPENDENCY_PREDECESSOR_ID
        {
            get { try { return m_impl.TASKDEPENDENCY_PREDECESSOR_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASKDEPENDENCY_LAG_TIME
        {
            get { try { return m_impl.TASKDEPENDENCY_LAG_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TASKDEPENDENCY_TYPE
        {
            get { try { return m_impl.TASKDEPENDENCY_TYPE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The TOPIC_ group starts here. These getters forward to m_impl unchanged and have no
        /// setters.
        /// </summary>
        public string TOPIC_TITLE
        {
            get { try { return m_impl.TOPIC_TITLE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TOPIC_PARENT
        {
            get { try { return m_impl.TOPIC_PARENT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TOPIC_DESCRIPTION
        {
            get { try { return m_impl.TOPIC_DESCRIPTION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TOPIC_PRIORITY
        {
            get { try { return m_impl.TOPIC_PRIORITY; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TOPIC_NUMBER
        {
            get { try { return m_impl.TOPIC_NUMBER; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TOPIC_STATUS
        {
            get { try { return m_impl.TOPIC_STATUS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TOPIC_CHILDREN_COUNT
        {
            get { try { return m_impl.TOPIC_CHILDREN_COUNT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string TOPIC_TYPE
        {
            get { try { return m_impl.TOPIC_TYPE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The USER_ group starts here. Most of its getters are read-only, but the USER_PAGER and
        /// USER_PHONE members below also have setters.
        /// </summary>
        public string USER_FULL_NAME
        {
            get { try { return m_impl.USER_FULL_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string USER_EMAIL_ADDRESS
        {
            get { try { return m_impl.USER_EMAIL_ADDRESS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string USER_ADDRESS
        {
            get { try { return m_impl.USER_ADDRESS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string USER_FAX
        {
            get { try { return m_impl.USER_FAX; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// USER_PAGER and USER_PHONE are the only properties in the class with a setter. Each
        /// setter writes through to the wrapped object, not to the wrapper.
        /// </summary>
        public string USER_PAGER
        {
            get { try { return m_impl.USER_PAGER; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
            // Assigning through this setter changes the member on m_impl itself. Any other wrapper
            // built around the same com.quavavio.starteam.PropertyNames object sees the new value
            // on its next read, because no copy is kept here. A Java throwable raised by the
            // assignment is converted by Wrapper.Wrap, exactly as on the read path.
            set { try { m_impl.USER_PAGER = value; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string USER_PHONE
        {
            get { try { return m_impl.USER_PHONE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
            // This setter has the same write-through behaviour as USER_PAGER. The assigned string,
            // including null, is passed on unchanged, and any checking of it is left to the
            // wrapped member.
            set { try { m_impl.USER_PHONE = value; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// Read-only again: only the two preceding USER_ properties accept assignment.
        /// </summary>
        public string USER_VOICE_MAIL
        {
            get { try { return m_impl.USER_VOICE_MAIL; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The VIEW_ group starts here. These getters read members separate from the general
        /// VIEW_ID getter near the top.
        /// </summary>
        public string VIEW_NAME
        {
            get { try { return m_impl.VIEW_NAME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string VIEW_DESCRIPTION
        {
            get { try { return m_impl.VIEW_DESCRIPTION; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string VIEW_PROJECT_ID
        {
            get { try { return m_impl.VIEW_PROJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string VIEW_PARENT_VIEW_ID
        {
            get { try { return m_impl.VIEW_PARENT_VIEW_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string VIEW_ROOT_MEMBER_ID
        {
            get { try { return m_impl.VIEW_ROOT_MEMBER_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string VIEW_WORKING_FOLDER
        {
            get { try { return m_impl.VIEW_WORKING_FOLDER; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string VIEW_BASECONFIG_TYPE
        {
            get { try { return m_impl.VIEW_BASECONFIG_TYPE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string VIEW_BASECONFIG_DATA
        {
            get { try { return m_impl.VIEW_BASECONFIG_DATA; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string VIEW_FLAGS
        {
            get { try { return m_impl.VIEW_FLAGS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string VIEW_SHARE_FLAGS
        {
            get { try { return m_impl.VIEW_SHARE_FLAGS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string VIEW_PROMOTION_ID
        {
            get { try { return m_impl.VIEW_PROMOTION_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string VIEW_DELETE_COMPLETE
        {
            get { try { return m_impl.VIEW_DELETE_COMPLETE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The WORKRECORD_ group starts here. Each getter forwards its read unchanged.
        /// </summary>
        public string WORKRECORD_USER_ID
        {
            get { try { return m_impl.WORKRECORD_USER_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string WORKRECORD_DATE
        {
            get { try { return m_impl.WORKRECORD_DATE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string WORKRECORD_HOURS
        {
            get { try { return m_impl.WORKRECORD_HOURS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string WORKRECORD_TASK_ID
        {
            get { try { return m_impl.WORKRECORD_TASK_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string WORKRECORD_COMMENT
        {
            get { try { return m_impl.WORKRECORD_COMMENT; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string WORKRECORD_REMAINING_HOURS
        {
            get { try { return m_impl.WORKRECORD_REMAINING_HOURS; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The AUDIT_TARGET_ and AUDIT_ITEM_ getters from here on are not in numeric order. Order
        /// does not matter, because each getter binds to its wrapped member by name alone.
        /// </summary>
        public string AUDIT_TARGET_3_REVISION_TIME
        {
            get { try { return m_impl.AUDIT_TARGET_3_REVISION_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_TARGET_2_REVISION_TIME
        {
            get { try { return m_impl.AUDIT_TARGET_2_REVISION_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_ITEM_1_INFO
        {
            get { try { return m_impl.AUDIT_ITEM_1_INFO; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_ITEM_3_INFO
        {
            get { try { return m_impl.AUDIT_ITEM_3_INFO; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_ITEM_2_INFO
        {
            get { try { return m_impl.AUDIT_ITEM_2_INFO; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_TARGET_3_CLASS_ID
        {
            get { try { return m_impl.AUDIT_TARGET_3_CLASS_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_TARGET_2_CLASS_ID
        {
            get { try { return m_impl.AUDIT_TARGET_2_CLASS_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_TARGET_1_REVISION_TIME
        {
            get { try { return m_impl.AUDIT_TARGET_1_REVISION_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_TARGET_3_OBJECT_ID
        {
            get { try { return m_impl.AUDIT_TARGET_3_OBJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string AUDIT_TARGET_2_OBJECT_ID
        {
            get { try { return m_impl.AUDIT_TARGET_2_OBJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        /// <summary>
        /// The REV_ group starts here and ends the property region. It follows the same read-only
        /// forwarding pattern as every other getter except the two USER_ setters.
        /// </summary>
        public string REV_BRANCH_FLAG
        {
            get { try { return m_impl.REV_BRANCH_FLAG; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REV_BRANCH_STATE
        {
            get { try { return m_impl.REV_BRANCH_STATE; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REV_LOCATION_ITEM_ID
        {
            get { try { return m_impl.REV_LOCATION_ITEM_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REV_OBJECT_ID
        {
            get { try { return m_impl.REV_OBJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REV_OBJECT_TIME
        {
            get { try { return m_impl.REV_OBJECT_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REV_PARENT_ITEM_ID
        {
            get { try { return m_impl.REV_PARENT_ITEM_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REV_PROJECT_ID
        {
            get { try { return m_impl.REV_PROJECT_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REV_TIME
        {
            get { try { return m_impl.REV_TIME; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REV_USER_ID
        {
            get { try { return m_impl.REV_USER_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        public string REV_VIEW_ID
        {
            get { try { return m_impl.REV_VIEW_ID; } catch (java.lang.Throwable t) {throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(t);} }
        }

        #endregion
        #region Wrapper_methods

        /// <summary>
        /// This explicit interface implementation is reachable only through an IWrapper reference,
        /// not through a PropertyNames variable. It hands back the wrapped object typed as object,
        /// so callers of IWrapper.Unwrap must cast it themselves. The implicit operator below gives
        /// typed access to the same reference.
        /// </summary>
        object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap()
        {
            return this.m_impl;
        }

        /// <summary>
        /// The text comes entirely from the wrapped object. There is no null check, so this depends
        /// on m_impl having been set to a non-null object, as Wrap ensures.
        /// </summary>
        public override string ToString()
        {
            return this.m_impl.ToString();
        }

        /// <summary>
        /// Two wrappers are equal when their wrapped objects are equal by the wrapped type's
        /// Equals. For example, calling Wrap(x) twice on the same x gives two distinct instances
        /// for which Equals returns true. A null argument, any other type, or even an unwrapped
        /// com.quavavio.starteam.PropertyNames fails the as test and yields false.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast produces null instead of throwing, so the null check on the next line
            // covers both a null obj and an obj of another type.
            PropertyNames other = obj as PropertyNames;
            // The cast to the wrapped type goes through the implicit operator declared below, so
            // it passes other.m_impl, not the wrapper itself. Passing the wrapper directly would
            // compare a wrapper with an unwrapped object.
            return other != null && this.m_impl.Equals((com.quavavio.starteam.PropertyNames) other);
        }

        /// <summary>
        /// The hash code is taken from the wrapped object, which keeps it in step with Equals. Two
        /// wrappers that compare equal through their m_impl objects get the same hash code whenever
        /// the wrapped type's own Equals and GetHashCode agree.
        /// </summary>
        public override int GetHashCode()
        {
            return this.m_impl.GetHashCode();
        }

        /// <summary>
        /// This lets a wrapper be passed wherever the com.quavavio.starteam type is expected
        /// without an explicit call. A null wrapper converts to null rather than throwing, which
        /// mirrors Wrap turning a null wrapped object into a null wrapper.
        /// </summary>
        public static implicit operator com.quavavio.starteam.PropertyNames(PropertyNames arg)
        {
            return arg == null ? null : arg.m_impl;
        }

        /// <summary>
        /// This field holds the only state of the class. Every property, both setters, and the
        /// overridden object members read or write through it. It is set once by the constructor
        /// and never reassigned afterwards.
        /// </summary>
        private com.quavavio.starteam.PropertyNames m_impl = null;

        /// <summary>
        /// The field initializer runs first, then this body replaces the null with impl. No null
        /// check is made here, unlike in Wrap, so passing null yields an instance whose members all
        /// reach a null m_impl.
        /// </summary>
        public PropertyNames(com.quavavio.starteam.PropertyNames impl)
        {
            this.m_impl = impl;
        }
        /// <summary>
        /// Null maps to null; otherwise a new wrapper is created on every call, with no caching.
        /// Two calls on the same object therefore give different instances that still compare equal
        /// through Equals. As a static member, its first use also triggers the static constructor
        /// and SDKWrapper.Init.
        /// </summary>
        public static PropertyNames Wrap(com.quavavio.starteam.PropertyNames impl)
        {
            return impl == null ? null : new PropertyNames(impl);
        }

        #endregion
    }
}
