/*
 * Reads the names of up to three target items that an audit entry records. Each target is stored
 * as a pair of integer properties, a class ID and an object ID. The public getters pick the
 * property names for the first, second or third target and pass them to two private helpers. One
 * helper resolves the class ID to a Type through the server and asks that type's catalog for the
 * object's primary descriptor. The other returns the type's display name. A -1 in either ID yields
 * an empty string, and an unknown class ID yields text built from the raw numbers.
 */
using System;
using com.quavavio.util;

namespace com.quavavio.starteam {
    public class Audit : Item {
        internal Audit(Server server, View view) : base(server.getTypeNames().AUDIT, server, view) {
        }
        public virtual string getItemDescriptor() {
            Audit audit = this;
            PropertyNames names = getServer().getPropertyNames();
            return audit.getItemDescriptor(names.AUDIT_CLASS_ID, names.AUDIT_OBJECT_ID);
        }
        public virtual string getItemClassName() {
            Audit audit = this;
            PropertyNames names = getServer().getPropertyNames();
            return audit.getItemClassName(names.AUDIT_CLASS_ID);
        }
        public virtual string getItemDescriptor2() {
            Audit audit = this;
            PropertyNames names = getServer().getPropertyNames();
            return audit.getItemDescriptor(names.AUDIT_TARGET_2_CLASS_ID, names.AUDIT_TARGET_2_OBJECT_ID);
        }
        public virtual string getItemClass2Name() {
            Audit audit = this;
            PropertyNames names = getServer().getPropertyNames();
            return audit.getItemClassName(names.AUDIT_TARGET_2_CLASS_ID);
        }
        public virtual string getItemDescriptor3() {
            Audit audit = this;
            PropertyNames names = getServer().getPropertyNames();
            return audit.getItemDescriptor(names.AUDIT_TARGET_3_CLASS_ID, names.AUDIT_TARGET_3_OBJECT_ID);
        }
        public virtual string getItemClass3Name() {
            Audit audit = this;
            PropertyNames names = getServer().getPropertyNames();
            return audit.getItemClassName(names.AUDIT_TARGET_3_CLASS_ID);
        }
        /// <summary>
        /// Both IDs must be set, or the result is "". For example, classID 5 and objectID 12 with
        /// no Type registered for 5 give "[classID: 5, objectID: 12]". Otherwise the descriptor's
        /// ToString is returned.
        /// </summary>
        private String getItemDescriptor(String classIDProp, String objectIDProp) {
            int classID = getInt(classIDProp);
            int objectID = getInt(objectIDProp);
            if (classID == -1 || objectID == -1) {
                return "";
            } else {
                Type itemType = getServer().typeForClassID(classID);
                if (itemType == null) {
                    return "[classID: " + classID + ", objectID: " + objectID + "]";
                }
                else {
                    Catalog catalog = itemType.getCatalog();
                    object pd = catalog.getPrimaryDescriptor(objectID);
                    return pd.ToString();
                }
            }
        }
        /// <summary>
        /// Needs only the class ID. -1 gives "", an unknown ID such as 7 gives "classID: 7", and a
        /// known one gives the Type's display name.
        /// </summary>
        private String getItemClassName(String classIDProp) {
            int classID = getInt(classIDProp);
            if (classID == -1) {
                return "";
            } else {
                Type itemType = getServer().typeForClassID(classID);
                if (itemType == null) {
                    return "classID: " + classID;
                }
                return itemType.getDisplayName();
            }
        }
    }
}
