using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace  com.quavavio.starteam {
	/// <summary>
	/// Wraps a server item revision record; every getter reads one named property of the revision
	/// type through the owning server.
	/// </summary>
	public class ItemRevision:SimpleTypedResource {
		[JavaFlags(0)]
		internal ItemRevision(Type type) : base(type) {
		}
		[JavaFlags(4)]
		protected internal override System.String getRefName() {
			// A revision has no reference name, so reaching this is reported as an internal error.
			com.quavavio.util.Assert.internalError("ItemRevision.getRefName()");
			return null;
		}
		[JavaFlags(4)]
		protected internal override int getRefID() {
			// There is no reference id for a revision, so -1 is returned only after the
			// internal-error assert.
			com.quavavio.util.Assert.internalError("ItemRevision.getRefID()");
			return -1;
		}
		/// <summary> Returns the parent items ID.</summary>
		public virtual int getParentItemID() {
			// Integer getters cast and unbox the stored value, so a null or non-Integer value
			// throws instead of yielding a default.
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REV_PARENT_ITEM_ID)).intValue();
		}
		/// <summary> Returns the project id for identifying the source properties.</summary>
		public virtual int getProjectID() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REV_PROJECT_ID)).intValue();
		}
		/// <summary> Returns the object id for identifying the source properties.</summary>
		public virtual int getObjectID() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REV_OBJECT_ID)).intValue();
		}
		/// <summary> Returns the user id by which the revision was created.
		/// </summary>
		public virtual int getUserID() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REV_USER_ID)).intValue();
		}
		/// <summary> Returns the view id of the given history element.</summary>
		public virtual int getViewID() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REV_VIEW_ID)).intValue();
		}
		/// <summary> Returns the time based upon the object identification properties</summary>
		public virtual com.quavavio.util.OLEDate getObjectTime() {
			return getOLEDate(getType().getServer().getPropertyNames().REV_OBJECT_TIME);
		}
		/// <summary> Returns the time attribute of this revision.</summary>
		public virtual com.quavavio.util.OLEDate getTime() {
			return getOLEDate(getType().getServer().getPropertyNames().REV_TIME);
		}
		/// <summary> Returns the Item ID this revision of the object existed "under".
		/// </summary>
		public virtual int getLocationItemID() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REV_LOCATION_ITEM_ID)).intValue();
		}
		/// <summary> Returns the branch flag.</summary>
		public virtual int getBranchFlag() {
			// Returned as the raw stored integer, with no decoding of individual bits.
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REV_BRANCH_FLAG)).intValue();
		}
		/// <summary> Returns the branch state.</summary>
		public virtual int getBranchState() {
			return ((java.lang.Integer) get(getType().getServer().getPropertyNames().REV_BRANCH_STATE)).intValue();
		}
		/// <summary> Returns a string representation of the item.</summary>
		public override System.String ToString() {
			// Diagnostic listing of all type properties; unlike ItemReference it adds no decoded
			// flag lines.
			System.String s = StringImpl.createString();
			Property[] props = getType().getProperties();
			s += "ITEM REVISION Properties:";
			for (int i = 0; i < props.Length; i++)
				s += "\n\t" + props[i].getName() + ": " + new java.lang.StringBuffer().append(get(props[i].getName())).ToString();
			return s;
		}
	}
}
