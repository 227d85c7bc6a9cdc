/*
 * Exposes a change request's fields as typed getters and setters over named item properties. Every
 * accessor looks up its property name through getPropertyNames(). Getters read the cached value,
 * and setters store a new one with put. Integer fields are wrapped in java.lang.Integer when
 * written and unboxed when read. The enumerated fields (request type, status, severity, priority,
 * platform) also list their allowed codes and map a code to its display name through inherited
 * helpers. Three constructors either bind the item to a server and view, optionally with an ID, or
 * place a new item in a given folder.
 */
using System;
using java.lang; 
using com.quavavio.util;

namespace com.quavavio.starteam {
    public class ChangeRequest : Item {
        /// <summary>
        /// Takes the change-request type name from the server, so the Item base is built as that
        /// type within the given view.
        /// </summary>
        internal ChangeRequest(Server server, View view) : base(server.getTypeNames().CHANGEREQUEST, server, view) {
        }

        /// <summary>
        /// Same as the two-argument form, but also hands an existing item ID to the base
        /// constructor.
        /// </summary>
        internal ChangeRequest(Server server, View view, int id) : base(server.getTypeNames().CHANGEREQUEST, server, view, id) {
        }

        /// <summary>
        /// Server, view and type names all come from the folder. The folder is then recorded as the
        /// parent, so the new item is created inside it.
        /// </summary>
        public ChangeRequest(Folder parentFolder) : base(parentFolder.getTypeNames().CHANGEREQUEST, parentFolder.getServer(), parentFolder.getView()) {
            setParentFolder(parentFolder);
        }

        public virtual String getExternalReference() {
            return (String)getCachedValue(getPropertyNames().CR_EXTERNAL_REFERENCE);
        }

        public virtual void setExternalReference(String reference) {
            put(getPropertyNames().CR_EXTERNAL_REFERENCE, reference);
        }

        public virtual int getNumber() {
            // The cached value is cast to Integer and unboxed directly. A null value would throw
            // on intValue, unlike getPriority and getPlatform, which read through getInt.
            return ((Integer)getCachedValue(getPropertyNames().CR_CHANGE_NUMBER)).intValue();
        }

        internal virtual void setNumber(String number) {
            // Internal and string-based: the Integer constructor parses the text, so "42" is
            // stored as 42, while non-numeric text makes the constructor throw before anything is
            // put.
            put(getPropertyNames().CR_CHANGE_NUMBER, new Integer(number));
        }

        public virtual String getSynopsis() {
            return (String)getCachedValue(getPropertyNames().CR_SYNOPSIS);
        }

        public virtual void setSynopsis(String synopsis) {
            put(getPropertyNames().CR_SYNOPSIS, synopsis);
        }

        public virtual int getRequestType() {
            // Returns a raw code. getPossibleRequestType gives the legal codes for this property,
            // and getRequestTypeDisplayName turns one into text.
            return ((Integer)getCachedValue(getPropertyNames().CR_TYPE)).intValue();
        }

        public virtual void setRequestType(int type) {
            // No check against getPossibleRequestType is made here; any int is stored as given.
            put(getPropertyNames().CR_TYPE, new Integer(type));
        }

        public virtual int[] getPossibleRequestType() {
            return getPossibleValues(getPropertyNames().CR_TYPE);
        }

        public virtual String getRequestTypeDisplayName(int value) {
            return getEnumDisplayName(getPropertyNames().CR_TYPE, value);
        }

        public virtual int getStatus() {
            return ((Integer)getCachedValue(getPropertyNames().CR_STATUS)).intValue();
        }

        public virtual void setStatus(int status) {
            put(getPropertyNames().CR_STATUS, new Integer(status));
        }

        public virtual int[] getPossibleStatus() {
            return getPossibleValues(getPropertyNames().CR_STATUS);
        }

        public virtual String getStatusDisplayName(int value) {
            return getEnumDisplayName(getPropertyNames().CR_STATUS, value);
        }

        public virtual int getSeverity() {
            return ((Integer)getCachedValue(getPropertyNames().CR_SEVERITY)).intValue();
        }

        public virtual void setSeverity(int severity) {
            put(getPropertyNames().CR_SEVERITY, new Integer(severity));
        }

        public virtual int[] getPossibleSeverity() {
            return getPossibleValues(getPropertyNames().CR_SEVERITY);
        }

        public virtual String getSeverityDisplayName(int value) {
            return getEnumDisplayName(getPropertyNames().CR_SEVERITY, value);
        }

        public virtual int getAddressedIn() {
            // These reference fields hold only integer IDs. No lookup of the referenced label,
            // user or view is done by the getters or setters.
            return ((Integer)getCachedValue(getPropertyNames().CR_ADDRESSED_IN)).intValue();
        }

        public virtual void setAddressedIn(int labelID) {
            put(getPropertyNames().CR_ADDRESSED_IN, new Integer(labelID));
        }

        public virtual int getAddressedBy() {
            return ((Integer)getCachedValue(getPropertyNames().CR_ADDRESSED_BY)).intValue();
        }

        public virtual void setAddressedBy(int userID) {
            put(getPropertyNames().CR_ADDRESSED_BY, new Integer(userID));
        }

        public virtual int getAddressedInView() {
            return ((Integer)getCachedValue(getPropertyNames().CR_ADDRESSED_IN_VIEW)).intValue();
        }

        public virtual void setAddressedInView(int viewID) {
            put(getPropertyNames().CR_ADDRESSED_IN_VIEW, new Integer(viewID));
        }

        public virtual int getLastBuildTested() {
            return ((Integer)getCachedValue(getPropertyNames().CR_LAST_BUILD_TESTED)).intValue();
        }

        public virtual void setLastBuildTested(int labelID) {
            put(getPropertyNames().CR_LAST_BUILD_TESTED, new Integer(labelID));
        }

        public virtual int getResponsibility() {
            return ((Integer)getCachedValue(getPropertyNames().CR_RESPONSIBILITY)).intValue();
        }

        public virtual void setResponsibility(int userID) {
            put(getPropertyNames().CR_RESPONSIBILITY, new Integer(userID));
        }

        public virtual int getPriority() {
            // Reads through the inherited getInt helper rather than casting the cached object,
            // unlike the other integer getters in this class.
            return getInt(getPropertyNames().CR_PRIORITY);
        }

        public virtual void setPriority(int priority) {
            put(getPropertyNames().CR_PRIORITY, new Integer(priority));
        }

        public virtual int[] getPossiblePriority() {
            return getPossibleValues(getPropertyNames().CR_PRIORITY);
        }

        public virtual String getPriorityDisplayName(int value) {
            return getEnumDisplayName(getPropertyNames().CR_PRIORITY, value);
        }

        public virtual String getDescription() {
            return (String)getCachedValue(getPropertyNames().CR_DESCRIPTION);
        }

        public virtual void setDescription(String description) {
            put(getPropertyNames().CR_DESCRIPTION, description);
        }

        public virtual int getPlatform() {
            // Like getPriority, this goes through getInt. Its allowed codes and display names come
            // from the CR_PLATFORM property.
            return getInt(getPropertyNames().CR_PLATFORM);
        }

        public virtual void setPlatform(int platform) {
            put(getPropertyNames().CR_PLATFORM, new Integer(platform));
        }

        public virtual int[] getPossiblePlatform() {
            return getPossibleValues(getPropertyNames().CR_PLATFORM);
        }

        public virtual String getPlatformDisplayName(int value) {
            return getEnumDisplayName(getPropertyNames().CR_PLATFORM, value);
        }

        public virtual String getCategory() {
            return (String)getCachedValue(getPropertyNames().CR_CATEGORY);
        }

        public virtual void setCategory(String category) {
            put(getPropertyNames().CR_CATEGORY, category);
        }

        public virtual String getComponent() {
            return (String)getCachedValue(getPropertyNames().CR_COMPONENT);
        }

        public virtual void setComponent(String component) {
            put(getPropertyNames().CR_COMPONENT, component);
        }

        public virtual String getTestCommand() {
            return (String)getCachedValue(getPropertyNames().CR_TEST_COMMAND);
        }

        public virtual void setTestCommand(String testCommand) {
            put(getPropertyNames().CR_TEST_COMMAND, testCommand);
        }

        public virtual String getWorkAround() {
            return (String)getCachedValue(getPropertyNames().CR_WORK_AROUND);
        }

        public virtual void setWorkAround(String workAround) {
            put(getPropertyNames().CR_WORK_AROUND, workAround);
        }

        public virtual String getFix() {
            return (String)getCachedValue(getPropertyNames().CR_FIX);
        }

        public virtual void setFix(String fix) {
            put(getPropertyNames().CR_FIX, fix);
        }

        public virtual OLEDate getClosedOn() {
            // The closed, verified and resolved dates have getters only in this class, and each
            // casts the cached value to OLEDate.
            return (OLEDate)getCachedValue(getPropertyNames().CR_CLOSED_ON);
        }

        public virtual OLEDate getVerifiedOn() {
            return (OLEDate)getCachedValue(getPropertyNames().CR_VERIFIED_ON);
        }

        public virtual OLEDate getResolvedOn() {
            return (OLEDate)getCachedValue(getPropertyNames().CR_RESOLVED_ON);
        }

        public override int getReadStatus() {
            // Returns the base read status with no change-request-specific handling.
            return base.getReadStatus();
        }

        public override void update() {
            // Adds nothing to the base update, so values staged by the setters above are handled
            // entirely by Item's update.
            base.update();
        }

        public override String ToString() {
            // The buffer is pre-sized to 200 characters but receives only the base string, so the
            // result equals base.ToString().
            StringBuffer buff = new StringBuffer(200);
            buff.append(base.ToString());
            return buff.ToString();
        }
    }
}
