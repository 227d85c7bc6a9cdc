/*
 * Describes one access-control entry together with its source: a group's privileges, object
 * ownership, an object ACL, a container ACL, or the lack of an entry or of a whole list. Static
 * factory methods pick the source type and attach the owned object, or the container and its
 * object type, or nothing. The private constructors copy the account ID, grant flag and permission
 * bits into the AclEntry base. getDescription turns the source type into a localized sentence,
 * resolving the ID to a user or group through the stored Server.
 */
using System.ComponentModel;
using com.quavavio.util;
using java.lang;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam {
	public partial class EffectiveACE : AclEntry {
		/// <summary>
		/// Account ID used by the missing-entry cases, where no real user or group applies.
		/// </summary>
		[JavaFlags(0x18)]
		internal const int ID_ALL_USERS = int.MinValue;
		/// <summary>
		/// -1 has every bit set, so every permission flag is added.
		/// </summary>
		[JavaFlags(0x18)]
		internal const int ALL_PERMISSIONS = -1;
		private const int UNKNOWN = 0;
		private const int GROUP_PRIVILEGES = 1;
		private const int OBJECT_OWNERSHIP = 2;
		private const int OBJECT_ACL = 3;
		private const int CONTAINER_ACL = 4;
		private const int MISSING_ACE = 5;
		private const int MISSING_ACL = 6;
		[JavaFlags(26)]
		private static string EMPTY = "";
		private Server m_server;
		private int m_type;
		private ISecurable m_object;
		private ISecurableContainer m_container;
		[JavaFlags(8)]
		internal static EffectiveACE forGroupPrivileges(Server s, GroupAccount group) {
			return new EffectiveACE(s, group.getID(), true, group.getPermissionsFlags(), GROUP_PRIVILEGES);
		}

		[JavaFlags(8)]
		internal static EffectiveACE forOwner(Server s, int userID, ISecurable obj) {
			// Ownership grants every permission to the owning user.
			EffectiveACE ace = new EffectiveACE(s, userID, true, ALL_PERMISSIONS, OBJECT_OWNERSHIP);
			ace.m_object = obj;
			return ace;
		}

		[JavaFlags(8)]
		internal static EffectiveACE forObjectACE(Server s, AclEntry src, ISecurable obj) {
			EffectiveACE ace = new EffectiveACE(s, src, OBJECT_ACL);
			ace.m_object = obj;
			return ace;
		}

		[JavaFlags(8)]
		internal static EffectiveACE forContainerACE(Server s, AclEntry src, ISecurableContainer container, Type type) {
			EffectiveACE ace = new EffectiveACE(s, src, CONTAINER_ACL);
			ace.m_container = container;
			ace.m_objtype = type;
			return ace;
		}

		[JavaFlags(8)]
		internal static EffectiveACE forMissingACE(Server s, int permissions) {
			// A missing entry is recorded as a denial of the given permissions for all users,
			// whereas a missing list grants everything.
			return new EffectiveACE(s, ID_ALL_USERS, false, permissions, MISSING_ACE);
		}

		[JavaFlags(8)]
		internal static EffectiveACE forMissingACL(Server s) {
			return new EffectiveACE(s, ID_ALL_USERS, true, ALL_PERMISSIONS, MISSING_ACL);
		}

		private EffectiveACE(Server s, AclEntry ace, int type) : this(s, ace.getID(), ace.isGranted(), ace.getPermissionFlags(), type) {
		}

		/// <summary>
		/// Permissions are added after the base constructor sets the ID and grant flag. m_type then
		/// replaces the UNKNOWN value left by initFields.
		/// </summary>
		private EffectiveACE(Server s, int id, bool bIsGranted, int permissions, int type) : base(id, bIsGranted) {
			initFields();
			addPermission(permissions);
			m_server = s;
			m_type = type;
		}

		public virtual bool isFromGroupPrivileges() {
			return m_type == GROUP_PRIVILEGES;
		}

		public virtual bool isFromObjectOwnership() {
			return m_type == OBJECT_OWNERSHIP;
		}

		public virtual bool isFromObjectACL() {
			return m_type == OBJECT_ACL;
		}

		public virtual bool isFromContainerACL() {
			return m_type == CONTAINER_ACL;
		}

		public virtual bool isFromMissingACE() {
			return m_type == MISSING_ACE;
		}

		public virtual bool isFromMissingACL() {
			return m_type == MISSING_ACL;
		}

		public virtual Group getGroup() {
			return m_server.getGroup(getID());
		}

		public virtual User getUser() {
			return m_server.getUser(getID());
		}

		/// <summary>
		/// Tries the ID as a user first, then as a group, and returns an empty string if neither
		/// exists.
		/// </summary>
		public virtual string getUserOrGroupName() {
			User user = getUser();
			if (user != null) {
				return user.getName();
			}
			Group group = getGroup();
			if (group != null) {
				return group.getName();
			}
			return "";
		}

		public virtual ISecurable getObject() {
			return m_object;
		}

		public virtual ISecurableContainer getContainer() {
			return m_container;
		}

		/// <summary>
		/// Container entries return their stored type. All others take the type from the attached
		/// object, or give null when there is none.
		/// </summary>
		public virtual Type getObjectType() {
			if (isFromContainerACL()) {
				if (m_objtype == null) {
					Assert.internalError("EffectiveACE.getObjectType()");
				}
				return m_objtype;
			}
			ISecurable obj = getObject();
			if (obj != null) {
				return obj.getType();
			}
			return null;
		}

		/// <summary>
		/// Only entries taken from an object or container ACL are explicit. Ownership, group
		/// privileges and the missing cases are implied.
		/// </summary>
		public virtual bool isExplicitACE() {
			return isFromObjectACL() || isFromContainerACL();
		}

		public virtual bool isImpliedACE() {
			return !isExplicitACE();
		}

		/// <summary>
		/// Each source type selects its own resource format, and objects and containers are named
		/// through the private getDescription overloads. An unrecognised type reports an internal
		/// error and returns the empty string.
		/// </summary>
		public virtual string getDescription() {
			string description = "";
			if (m_type == GROUP_PRIVILEGES) {
				description = Res.formatKey(ResIDs.ACE_GROUP_PRIVILEGES_FMT, new object[] { getAccountDescription() });
			} else if (m_type == OBJECT_OWNERSHIP) {
				User owner = getUser();
				if (owner == null) {
					Assert.internalError("EffectiveACE.getDescription(), user=null");
				}
				ISecurable owned = getObject();
				if (owned == null) {
					Assert.internalError("EffectiveACE.getDescription(), owned.obj=null");
				}
				description = Res.formatKey(ResIDs.ACE_OBJECT_OWNERSHIP_FMT, new object[] { owner.getName(), getDescription(owned) });
			} else if (m_type == OBJECT_ACL) {
				ISecurable obj = getObject();
				if (obj == null) {
					Assert.internalError("EffectiveACE.getDescription(), acl.obj=null");
				}
				description = Res.formatKey(ResIDs.ACE_OBJECT_ACL_FMT, new object[] { getGrantedOrDenied(), getAccountDescription(), getDescription(obj) });
			} else if (m_type == CONTAINER_ACL) {
				ISecurableContainer container = getContainer();
				if (container == null) {
					Assert.internalError("EffectiveACE.getDescription(), container=null");
				}
				Type type = getObjectType();
				if (type == null) {
					Assert.internalError("EffectiveACE.getDescription(), type=null");
				}
				description = Res.formatKey(ResIDs.ACE_CONTAINER_ACL_FMT, new object[] { getGrantedOrDenied(), getAccountDescription(), type.getDisplayName(), getDescription(container) });
			} else if (m_type == MISSING_ACE) {
				description = Res.getString(ResIDs.ACE_MISSING);
			} else if (m_type == MISSING_ACL) {
				description = Res.getString(ResIDs.ACE_MISSING_ACL);
			} else {
				Assert.internalError(new java.lang.StringBuffer().append("EffectiveACE.getDescription(), type=").append(m_type).ToString());
			}
			return description;
		}

		private string getDescription(ISecurableContainer container) {
			if (container is TypedResource) {
				return getDescription((TypedResource)container);
			}
			return Res.getString(ResIDs.GENERIC_PARENT_CONTAINER);
		}

		private string getDescription(ISecurable obj) {
			if (obj is TypedResource) {
				return getDescription((TypedResource)obj);
			}
			Type type = obj.getType();
			return Res.formatKey(ResIDs.GENERIC_INSTANCE_OF_TYPE_FMT, new object[] { type.getDisplayName() });
		}

		/// <summary>
		/// Names the resource by the value of its type's first descriptor. No descriptor or a null
		/// value gives the generic text, an Integer uses the numeric format, and anything else goes
		/// through the descriptor's display value. descriptor is set whenever value is, so the last
		/// branch always has a descriptor.
		/// </summary>
		private string getDescription(TypedResource r) {
			Type type = r.getType();
			string typeName = type.getDisplayName();
			Property descriptor = null;
			object value = null;
			string description;
			Property[] descriptors = type.getDescriptors();
			if (descriptors != null && descriptors.Length > 0) {
				descriptor = descriptors[0];
				value = r.get(descriptor.getName());
			}
			if (value == null) {
				description = Res.formatKey(ResIDs.GENERIC_INSTANCE_OF_TYPE_FMT, new object[] { typeName });
			} else if (value is java.lang.Integer) {
				description = Res.formatKey(ResIDs.INSTANCE_OF_TYPE_WITH_NUMERIC_NAME_FMT, new object[] { typeName, value });
			} else {
				value = descriptor.getDisplayValue(value);
				description = Res.formatKey(ResIDs.INSTANCE_OF_TYPE_WITH_STRING_NAME_FMT, new object[] { typeName, value });
			}
			return description;
		}

		private string getGrantedOrDenied() {
			if (isGranted()) {
				return Res.getString(ResIDs.GRANTED);
			}
			return Res.getString(ResIDs.DENIED);
		}

		/// <summary>
		/// A user name is preferred over a group name. With neither, an internal error is reported.
		/// </summary>
		private string getAccountDescription() {
			User user = getUser();
			if (user != null) {
				return Res.formatKey(ResIDs.USER_DESCRIPTION_FMT, new object[] { user.getName() });
			}
			Group group = getGroup();
			if (group != null) {
				return Res.formatKey(ResIDs.GROUP_MEMBERS_DESCRIPTION_FMT, new object[] { group.getName() });
			}
			Assert.internalError("EffectiveACE.getAccountDescription()");
			return "";
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
		private void initFields() {
			m_server = null;
			m_type = 0;
			m_object = null;
			m_container = null;
			m_objtype = null;
		}
	}
}
