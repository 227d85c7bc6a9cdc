using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace  com.quavavio.starteam {
	/// <summary>
	/// Wraps a server item reference record, reading each value by the property name the owning
	/// server supplies, so names always come from getType().getServer().
	/// </summary>
	public class ItemReference:SimpleTypedResource {
		[JavaFlags(0)]
		internal ItemReference(Type type) : base(type) {
		}
		[JavaFlags(4)]
		protected internal override System.String getRefName() {
			// A reference has no name of its own, so reaching this is treated as an internal
			// error; null is returned only if the assert call comes back.
			com.quavavio.util.Assert.internalError("ItemReference.getRefName()");
			return null;
		}
		[JavaFlags(4)]
		protected internal override int getRefID() {
			// Same rule as getRefName: there is no reference id here, and -1 is returned only if
			// the assert call returns.
			com.quavavio.util.Assert.internalError("ItemReference.getRefID()");
			return -1;
		}
		/// <summary> Returns the folder id</summary>
		public virtual int getFolderItemID() {
			// The property value is cast to java.lang.Integer and unboxed, so a missing (null)
			// value or one of another type throws instead of giving a default.
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REF_FOLDER_ITEM_ID)).intValue();
		}
		/// <summary> Returns the folder path</summary>
		public virtual System.String getFolderPath() {
			return (System.String) get(getType().getServer().getPropertyNames().REF_FOLDER_PATH);
		}
		/// <summary> Returns true if this item's view has been deleted</summary>
		public virtual bool isViewDeleted() {
			// Bit 0 of the flags (mask 1); for flags 3 this is true, for flags 2 it is false.
			return((getFlags() & 1) == 0)?false:true;
		}
		/// <summary> Returns true if this item has been deleted</summary>
		public virtual bool isDeleted() {
			// Bit 1 of the flags (mask 2); for flags 18 this and isRelated are both true while
			// isViewDeleted is false.
			return((getFlags() & 2) == 0)?false:true;
		}
		/// <summary> Returns true if this item is a related item</summary>
		public virtual bool isRelated() {
			// Bit 4 of the flags (mask 16); the three flag tests are independent and any mix may
			// be set.
			return((getFlags() & 16) == 0)?false:true;
		}
		/// <summary> Returns the path of this item in its given view</summary>
		public virtual System.String getViewPath() {
			return (System.String) get(getType().getServer().getPropertyNames().REF_VIEW_PATH);
		}
		/// <summary> Returns the project id of the project containing items OID.</summary>
		public virtual int getProjectID() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REF_PROJECT_ID)).intValue();
		}
		/// <summary> Returns the folders derived count</summary>
		public virtual int getDerivedCount() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REF_DERIVED_COUNT)).intValue();
		}
		/// <summary> Returns the object id (OID) of this item</summary>
		public virtual int getObjectID() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REF_ITEM_OBJECT_ID)).intValue();
		}
		/// <summary> Returns the project name containing items OID.</summary>
		public virtual System.String getProjectName() {
			return (System.String) get(getType().getServer().getPropertyNames().REF_PROJECT_NAME);
		}
		/// <summary> Returns the dot notation value of the revision that this reference refers to.
		/// The dot notation value indicates a specific branch and revision within the branch.
		/// </summary>
		/// <returns> the dot notation String.
		/// </returns>
		public virtual System.String getDotNotation() {
			return (System.String) get(getType().getServer().getPropertyNames().REF_ITEM_REVISION);
		}
		/// <summary> Returns the item id from the reference</summary>
		public virtual int getItemID() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REF_ITEM_ID)).intValue();
		}
		/// <summary> Returns the view id from the reference</summary>
		public virtual int getViewID() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REF_VIEW_ID)).intValue();
		}
		/// <summary> Returns a string representation of the item reference</summary>
		public override System.String ToString() {
			// Text for diagnostics: every property of the type, one per tab-indented line, then
			// the three decoded flag bits.
			System.String s = StringImpl.createString();
			Property[] props = getType().getProperties();
			s += "ITEM REFERENCE Properties:";
			for (int i = 0; i < props.Length; i++)
				s += "\n\t" + props[i].getName() + ": " + new java.lang.StringBuffer().append(get(props[i].getName())).ToString();
			// The flag lines call getFlags, so a missing flags value throws here even though the
			// property loop above does not.
			s += "\n\tisViewDeleted() = " + new java.lang.Boolean(isViewDeleted());
			s += "\n\tisDeleted() = " + new java.lang.Boolean(isDeleted());
			s += "\n\tisRelated() = " + new java.lang.Boolean(isRelated());
			return s;
		}
		/// <summary> Returns the created time</summary>
		public virtual com.quavavio.util.OLEDate getCreatedTime() {
			return getOLEDate(getType().getServer().getPropertyNames().REF_CREATED_TIME);
		}
		/// <summary> Returns the created user id</summary>
		public virtual int getCreatedUserID() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REF_CREATED_USER_ID)).intValue();
		}
		/// <summary> Returns the modified time</summary>
		public virtual com.quavavio.util.OLEDate getModifiedTime() {
			return getOLEDate(getType().getServer().getPropertyNames().REF_MODIFIED_TIME);
		}
		/// <summary> Returns the end modified time</summary>
		public virtual com.quavavio.util.OLEDate getEndModifiedTime() {
			return getOLEDate(getType().getServer().getPropertyNames().REF_END_MODIFIED_TIME);
		}
		/// <summary> Returns the modified user id</summary>
		public virtual int getModifiedUserID() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REF_MODIFIED_USER_ID)).intValue();
		}
		/// <summary> Returns the deleted time</summary>
		public virtual com.quavavio.util.OLEDate getDeletedTime() {
			return getOLEDate(getType().getServer().getPropertyNames().REF_DELETED_TIME);
		}
		/// <summary> Returns the deleted user id</summary>
		public virtual int getDeletedUserID() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REF_DELETED_USER_ID)).intValue();
		}
		/// <summary> Returns the item reference flags</summary>
		[JavaFlags(0)]
		internal virtual int getFlags() {
			// Every isXxx flag test reads this one integer, so all of them throw if the flags
			// value is missing or not an Integer.
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REF_FLAGS)).intValue();
		}
	}
}
