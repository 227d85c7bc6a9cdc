using System;
using java.lang; 
using com.quavavio.util;

namespace com.quavavio.starteam {
    /// <summary>
    /// A change request item; each property is read from and written to the item's cached property
    /// values by name.
    /// </summary>
    public class ChangeRequest : Item {
        internal ChangeRequest(Server server, View view) : base(server.getTypeNames().CHANGEREQUEST, server, view) {
        }

        internal ChangeRequest(Server server, View view, int id) : base(server.getTypeNames().CHANGEREQUEST, server, view, id) {
        }

        public ChangeRequest(Folder parentFolder) : base(parentFolder.getTypeNames().CHANGEREQUEST, parentFolder.getServer(), parentFolder.getView()) {
            setParentFolder(parentFolder);
        }

        public override String getExternalReference() {
            return (String)getCachedValue(getPropertyNames().CR_EXTERNAL_REFERENCE);
        }

        public override void setExternalReference(String reference) {
            put(getPropertyNames().CR_EXTERNAL_REFERENCE, reference);
        }

        /// <summary>
        /// The cached value is cast to Integer and unboxed, so an unset number throws rather than
        /// returning a default.
        /// </summary>
        public override int getNumber() {
            return ((Integer)getCachedValue(getPropertyNames().CR_CHANGE_NUMBER)).intValue();
        }

        /// <summary>
        /// The number arrives as a string and is parsed by the Integer constructor; non-numeric
        /// text throws a NumberFormatException.
        /// </summary>
        internal override void setNumber(String number) {
            put(getPropertyNames().CR_CHANGE_NUMBER, new Integer(number));
        }

        public override String getSynopsis() {
            return (String)getCachedValue(getPropertyNames().CR_SYNOPSIS);
        }

        public override void setSynopsis(String synopsis) {
            put(getPropertyNames().CR_SYNOPSIS, synopsis);
        }

        /// <summary>
        /// Enumerated properties such as type, status, severity, priority and platform store a raw
        /// int code; use getPossible... for the allowed codes and get...DisplayName for readable
        /// text.
        /// </summary>
        public override int getRequestType() {
            return ((Integer)getCachedValue(getPropertyNames().CR_TYPE)).intValue();
        }

        public override void setRequestType(int type) {
            put(getPropertyNames().CR_TYPE, new Integer(type));
        }

        public override int[] getPossibleRequestType() {
            return getPossibleValues(getPropertyNames().CR_TYPE);
        }

        public override String getRequestTypeDisplayName(int value) {
            return getEnumDisplayName(getPropertyNames().CR_TYPE, value);
        }

        public override int getStatus() {
            return ((Integer)getCachedValue(getPropertyNames().CR_STATUS)).intValue();
        }

        public override void setStatus(int status) {
            put(getPropertyNames().CR_STATUS, new Integer(status));
        }

        public override int[] getPossibleStatus() {
            return getPossibleValues(getPropertyNames().CR_STATUS);
        }

        public override String getStatusDisplayName(int value) {
            return getEnumDisplayName(getPropertyNames().CR_STATUS, value);
        }

        public override int getSeverity() {
            return ((Integer)getCachedValue(getPropertyNames().CR_SEVERITY)).intValue();
        }

        public override void setSeverity(int severity) {
            put(getPropertyNames().CR_SEVERITY, new Integer(severity));
        }

        public override int[] getPossibleSeverity() {
            return getPossibleValues(getPropertyNames().CR_SEVERITY);
        }

        public override String getSeverityDisplayName(int value) {
            return getEnumDisplayName(getPropertyNames().CR_SEVERITY, value);
        }

        /// <summary>
        /// Holds a label ID, not a label object or name.
        /// </summary>
        public override int getAddressedIn() {
            return ((Integer)getCachedValue(getPropertyNames().CR_ADDRESSED_IN)).intValue();
        }

        public override void setAddressedIn(int labelID) {
            put(getPropertyNames().CR_ADDRESSED_IN, new Integer(labelID));
        }

        /// <summary>
        /// Holds a user ID.
        /// </summary>
        public override int getAddressedBy() {
            return ((Integer)getCachedValue(getPropertyNames().CR_ADDRESSED_BY)).intValue();
        }

        public override void setAddressedBy(int userID) {
            put(getPropertyNames().CR_ADDRESSED_BY, new Integer(userID));
        }

        /// <summary>
        /// Holds a view ID.
        /// </summary>
        public override int getAddressedInView() {
            return ((Integer)getCachedValue(getPropertyNames().CR_ADDRESSED_IN_VIEW)).intValue();
        }

        public override void setAddressedInView(int viewID) {
            put(getPropertyNames().CR_ADDRESSED_IN_VIEW, new Integer(viewID));
        }

        /// <summary>
        /// Holds a label ID, like getAddressedIn.
        /// </summary>
        public override int getLastBuildTested() {
            return ((Integer)getCachedValue(getPropertyNames().CR_LAST_BUILD_TESTED)).intValue();
        }

        public override void setLastBuildTested(int labelID) {
            put(getPropertyNames().CR_LAST_BUILD_TESTED, new Integer(labelID));
        }

        /// <summary>
        /// Holds a user ID, like getAddressedBy.
        /// </summary>
        public override int getResponsibility() {
            return ((Integer)getCachedValue(getPropertyNames().CR_RESPONSIBILITY)).intValue();
        }

        public override void setResponsibility(int userID) {
            put(getPropertyNames().CR_RESPONSIBILITY, new Integer(userID));
        }

        /// <summary>
        /// Reads through getInt, unlike the status and severity getters above, which cast the
        /// cached value directly; the two paths may differ when the value is missing.
        /// </summary>
        public override int getPriority() {
            return getInt(getPropertyNames().CR_PRIORITY);
        }

        public override void setPriority(int priority) {
            put(getPropertyNames().CR_PRIORITY, new Integer(priority));
        }

        public override int[] getPossiblePriority() {
            return getPossibleValues(getPropertyNames().CR_PRIORITY);
        }

        public override String getPriorityDisplayName(int value) {
            return getEnumDisplayName(getPropertyNames().CR_PRIORITY, value);
        }

        public override String getDescription() {
            return (String)getCachedValue(getPropertyNames().CR_DESCRIPTION);
        }

        public override void setDescription(String description) {
            put(getPropertyNames().CR_DESCRIPTION, description);
        }

        /// <summary>
        /// Read through getInt, like getPriority.
        /// </summary>
        public override int getPlatform() {
            return getInt(getPropertyNames().CR_PLATFORM);
        }

        public override void setPlatform(int platform) {
            put(getPropertyNames().CR_PLATFORM, new Integer(platform));
        }

        public override int[] getPossiblePlatform() {
            return getPossibleValues(getPropertyNames().CR_PLATFORM);
        }

        public override String getPlatformDisplayName(int value) {
            return getEnumDisplayName(getPropertyNames().CR_PLATFORM, value);
        }

        public override String getCategory() {
            return (String)getCachedValue(getPropertyNames().CR_CATEGORY);
        }

        public override void setCategory(String category) {
            put(getPropertyNames().CR_CATEGORY, category);
        }

        public override String getComponent() {
            return (String)getCachedValue(getPropertyNames().CR_COMPONENT);
        }

        public override void setComponent(String component) {
            put(getPropertyNames().CR_COMPONENT, component);
        }

        public override String getTestCommand() {
            return (String)getCachedValue(getPropertyNames().CR_TEST_COMMAND);
        }

        public override void setTestCommand(String testCommand) {
            put(getPropertyNames().CR_TEST_COMMAND, testCommand);
        }

        public override String getWorkAround() {
            return (String)getCachedValue(getPropertyNames().CR_WORK_AROUND);
        }

        public override void setWorkAround(String workAround) {
            put(getPropertyNames().CR_WORK_AROUND, workAround);
        }

        public override String getFix() {
            return (String)getCachedValue(getPropertyNames().CR_FIX);
        }

        public override void setFix(String fix) {
            put(getPropertyNames().CR_FIX, fix);
        }

        /// <summary>
        /// The three date getters have no setters in this class. The cast returns null when the
        /// value is absent.
        /// </summary>
        public override OLEDate getClosedOn() {
            return (OLEDate)getCachedValue(getPropertyNames().CR_CLOSED_ON);
        }

        public override OLEDate getVerifiedOn() {
            return (OLEDate)getCachedValue(getPropertyNames().CR_VERIFIED_ON);
        }

        public override OLEDate getResolvedOn() {
            return (OLEDate)getCachedValue(getPropertyNames().CR_RESOLVED_ON);
        }

        public override int getReadStatus() {
            return base.getReadStatus();
        }

        public override void update() {
            base.update();
        }

        public override String ToString() {
            StringBuffer buff = new StringBuffer(200);
            buff.append(base.ToString());
            return buff.ToString();
        }
    }
}
