/*
 * Wraps Java-side task objects from com.quavavio.starteam for .NET callers. Task, TaskDependency
 * and TaskDependencyCollection each keep the implementation object or array in m_impl and forward
 * members to it. Each forwarding call catches java.lang.Throwable and throws what Wrapper.Wrap
 * returns, so callers never see the raw Java throwable. Dates cross the boundary through
 * OLEDateAdapter, and dependency arrays through TaskDependencyCollection.Wrap. Implicit operators
 * turn wrappers back into implementation objects when they are passed to underlying methods.
 * TaskDependencyCollection caches an implementation array and rebuilds it from its edited contents
 * only when it is converted back.
 */
using System;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;
using global::Elrevia.StarTeam;

namespace Elrevia.StarTeam {
    /// <summary>
    /// The implementation task is handed to the Item base constructor as well as stored here, so
    /// inherited members and the members below act on one underlying object.
    /// </summary>
    public class Task :  /* extends */ Item, /* implements */ ISecurableObject, ISecurable {
        
        /// <summary>
        /// Typed reference to the same implementation the base received; it is assigned only in the
        /// wrapping constructor and is never checked for null here.
        /// </summary>
        private com.quavavio.starteam.Task m_impl = null;
        
        /// <summary>
        /// Lets a Task go wherever the implementation type is expected, including calls on other
        /// implementation objects. A null wrapper converts to a null implementation instead of
        /// throwing.
        /// </summary>
        public static implicit operator com.quavavio.starteam.Task(Task arg) {
            return arg==null ? (com.quavavio.starteam.Task)null : arg.m_impl;
        }

        /// <summary>
        /// Keeps a typed copy of impl next to the base's reference; other constructors end up here
        /// through this(...).
        /// </summary>
        public Task(com.quavavio.starteam.Task impl) : /* base */base(impl) {
            m_impl = impl;
        }
        
        /// <summary>
        /// Maps null to null instead of building a wrapper around nothing. Each non-null call
        /// creates a new Task, so wrapping one implementation twice gives two distinct wrapper
        /// objects.
        /// </summary>
        public static Task Wrap(com.quavavio.starteam.Task impl) {
            return impl==null ? null : new Task(impl);
        }

        /// <summary>
        /// The Folder wrapper is converted explicitly to its implementation. A new implementation
        /// task is built under it, then passed through the wrapping constructor.
        /// </summary>
        public Task(Folder parentFolder) : /* base */this(new com.quavavio.starteam.Task((com.quavavio.starteam.Folder)parentFolder)) {
        }
        /// <summary>
        /// The parent is converted by the implicit operator above, so a null parent reaches the
        /// implementation constructor as null rather than failing here.
        /// </summary>
        public Task(Task parentTask) : /* base */this(new com.quavavio.starteam.Task((com.quavavio.starteam.Task)parentTask)) {
        }
        /// <summary>
        /// Takes the user as a plain integer ID; whether the ID exists is decided by the
        /// implementation, and any failure there comes back as the Wrapper.Wrap exception.
        /// </summary>
        public virtual void RemoveResource(int userID) {
            try {
                m_impl.removeResource(userID);
            }
            catch (java.lang.Throwable e) {
// Wrapper.Wrap supplies the exception object that is thrown here; every member below ends its
// catch block the same way.
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// Forwards the user ID unchanged; duplicates or unknown IDs are handled, or rejected, by
        /// the implementation.
        /// </summary>
        public virtual void AddResource(int userID) {
            try {
                m_impl.addResource(userID);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// The TaskDependency argument reaches the implementation through its implicit operator, so
        /// a null dependency arrives there as a null implementation.
        /// </summary>
        public virtual void RemoveDependency(TaskDependency dependency) {
            try {
                m_impl.removeDependency(dependency);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// Unlike RemoveDependency, this takes the predecessor as an integer ID together with lag
        /// and type integers. All three values pass through without any check in this wrapper.
        /// </summary>
        public virtual void AddPredecessorLink(int predecessorID, int lagTime, int depType) {
            try {
                m_impl.addPredecessorLink(predecessorID, lagTime, depType);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// The WorkRecord wrapper is passed where the implementation expects its own work-record
        /// type, relying on a conversion defined on WorkRecord.
        /// </summary>
        public virtual void RemoveWorkRecord(WorkRecord record) {
            try {
                m_impl.removeWorkRecord(record);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// Same conversion path as RemoveWorkRecord; the wrapper adds no validation of its own.
        /// </summary>
        public virtual void AddWorkRecord(WorkRecord record) {
            try {
                m_impl.addWorkRecord(record);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// Returns the implementation's display text for a status value. The string cast applies to
        /// the implementation's result, and the accepted values are decided there.
        /// </summary>
        public virtual string GetStatusDisplayName(int value) {
            try {
                return (string)m_impl.getStatusDisplayName(value);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// Same display-text lookup for an origin value.
        /// </summary>
        public virtual string GetOriginDisplayName(int value) {
            try {
                return (string)m_impl.getOriginDisplayName(value);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// Same lookup for the integer IsMyTask value.
        /// </summary>
        public virtual string GetIsMyTaskDisplayName(int value) {
            try {
                return (string)m_impl.getIsMyTaskDisplayName(value);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// Same lookup for a constraint-type value.
        /// </summary>
        public virtual string GetConstraintTypeDisplayName(int value) {
            try {
                return (string)m_impl.getConstraintTypeDisplayName(value);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// Same lookup for a priority value.
        /// </summary>
        public virtual string GetPriorityDisplayName(int value) {
            try {
                return (string)m_impl.getPriorityDisplayName(value);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// Same lookup for a task-type value.
        /// </summary>
        public virtual string GetTaskTypeDisplayName(int value) {
            try {
                return (string)m_impl.getTaskTypeDisplayName(value);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// Same lookup for the integer milestone value.
        /// </summary>
        public virtual string GetMilestoneDisplayName(int value) {
            try {
                return (string)m_impl.getMilestoneDisplayName(value);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// Same lookup for the integer needs-attention value.
        /// </summary>
        public virtual string GetNeedsAttentionDisplayName(int value) {
            try {
                return (string)m_impl.getNeedsAttentionDisplayName(value);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }

        /// <summary>
        /// Wraps the implementation's work-record array through WorkRecordCollection.Wrap on every
        /// read. To change the task's records, use AddWorkRecord and RemoveWorkRecord.
        /// </summary>
        public WorkRecordCollection WorkRecords {
            get {
                try {
                    return (WorkRecordCollection)WorkRecordCollection.Wrap(m_impl.getWorkRecords());
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Plain integer get and set forwarded to the implementation; the wrapper stores nothing
        /// itself.
        /// </summary>
        public int Responsibility {
            get {
                try {
                    return m_impl.getResponsibility();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setResponsibility(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read on each access from the implementation, so the value reflects its current state
        /// rather than a cached count.
        /// </summary>
        public int ChildrenCount {
            get {
                try {
                    return m_impl.getChildrenCount();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Returns the implementation's string array as received, without a copy made in this
        /// wrapper.
        /// </summary>
        public string[] ResourceNames {
            get {
                try {
                    return m_impl.getResourceNames();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// The implementation's date is placed in an OLEDateAdapter, then cast to System.DateTime.
        /// The property is read-only.
        /// </summary>
        public System.DateTime DependencyLastUpdate {
            get {
                try {
                    return (System.DateTime)new OLEDateAdapter(m_impl.getDependencyLastUpdate());
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Integer array returned as received from the implementation; the wrapper makes no copy.
        /// </summary>
        public int[] Resources {
            get {
                try {
                    return m_impl.getResources();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only here, although PossibleTaskType and GetTaskTypeDisplayName give the related
        /// value list and text.
        /// </summary>
        public int TaskType {
            get {
                try {
                    return m_impl.getTaskType();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        public int[] PossibleOrigin {
            get {
                try {
                    return m_impl.getPossibleOrigin();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// The setter passes any int through; this wrapper enforces no range such as 0 to 100.
        /// </summary>
        public int PercentComplete {
            get {
                try {
                    return m_impl.getPercentComplete();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setPercentComplete(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Converted through OLEDateAdapter like the other date getters; it has no setter.
        /// </summary>
        public System.DateTime ActualStart {
            get {
                try {
                    return (System.DateTime)new OLEDateAdapter(m_impl.getActualStart());
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// String get and set forwarded directly; null handling is left to the implementation.
        /// </summary>
        public string Notes {
            get {
                try {
                    return m_impl.getNotes();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setNotes(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// TaskDependencyCollection.Wrap returns null when the implementation gives null, and
        /// otherwise a new collection on each read. Edits to that collection do not reach the task,
        /// because the property has no setter.
        /// </summary>
        public TaskDependencyCollection PredecessorLinks {
            get {
                try {
                    return (TaskDependencyCollection)TaskDependencyCollection.Wrap(m_impl.getPredecessorLinks());
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only integer forwarded from the implementation.
        /// </summary>
        public int Number {
            get {
                try {
                    return m_impl.getNumber();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only integer; unlike EstimatedStart, it cannot be set here.
        /// </summary>
        public int EstimatedStartVariance {
            get {
                try {
                    return m_impl.getEstimatedStartVariance();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Round trip through OLEDateAdapter. The getter casts the adapter to System.DateTime, and
        /// the setter wraps the DateTime and casts the adapter to com.quavavio.util.OLEDate.
        /// </summary>
        public System.DateTime EstimatedStart {
            get {
                try {
                    return (System.DateTime)new OLEDateAdapter(m_impl.getEstimatedStart());
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            // The adapter built from value is cast to OLEDate before the call, because the
            // implementation setter takes that type.
            set {
                try {
                    m_impl.setEstimatedStart((com.quavavio.util.OLEDate)new OLEDateAdapter(value));
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// String forwarded as received; read-only.
        /// </summary>
        public string GUID {
            get {
                try {
                    return m_impl.getGUID();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only date, converted through OLEDateAdapter; ConstraintType is read-only as well.
        /// </summary>
        public System.DateTime ConstraintDate {
            get {
                try {
                    return (System.DateTime)new OLEDateAdapter(m_impl.getConstraintDate());
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only string forwarded from the implementation.
        /// </summary>
        public string MSProjectFileName {
            get {
                try {
                    return m_impl.getMSProjectFileName();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Integer status with get and set. GetStatusDisplayName turns the value into text, and
        /// PossibleStatus returns an integer array from the implementation.
        /// </summary>
        public int Status {
            get {
                try {
                    return m_impl.getStatus();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setStatus(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Held as an int, not a bool; GetNeedsAttentionDisplayName gives its text.
        /// </summary>
        public int NeedsAttention {
            get {
                try {
                    return m_impl.getNeedsAttention();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setNeedsAttention(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only integer from the implementation.
        /// </summary>
        public int UniqueID {
            get {
                try {
                    return m_impl.getUniqueID();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Array returned as received, on each read.
        /// </summary>
        public int[] PossibleStatus {
            get {
                try {
                    return m_impl.getPossibleStatus();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Integer get and set; its text comes from GetMilestoneDisplayName.
        /// </summary>
        public int Milestone {
            get {
                try {
                    return m_impl.getMilestone();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setMilestone(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only date converted through OLEDateAdapter.
        /// </summary>
        public System.DateTime ActualFinish {
            get {
                try {
                    return (System.DateTime)new OLEDateAdapter(m_impl.getActualFinish());
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// The only bool property on Task with a setter; both directions forward directly.
        /// </summary>
        public bool IsReplicated {
            get {
                try {
                    return m_impl.isReplicated();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setReplicated(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Count read from the implementation on each access, not from WorkRecords, so it needs no
        /// collection wrapper to be built.
        /// </summary>
        public int WorkRecordCount {
            get {
                try {
                    return m_impl.getWorkRecordCount();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Integer array returned as received.
        /// </summary>
        public int[] PossiblePriority {
            get {
                try {
                    return m_impl.getPossiblePriority();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only int, not bool; GetIsMyTaskDisplayName gives its text.
        /// </summary>
        public int IsMyTask {
            get {
                try {
                    return m_impl.getIsMyTask();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Uses the same two-way OLEDateAdapter conversion as EstimatedStart.
        /// </summary>
        public System.DateTime EstimatedFinish {
            get {
                try {
                    return (System.DateTime)new OLEDateAdapter(m_impl.getEstimatedFinish());
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setEstimatedFinish((com.quavavio.util.OLEDate)new OLEDateAdapter(value));
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only date converted through OLEDateAdapter.
        /// </summary>
        public System.DateTime MSProjectLastUpdate {
            get {
                try {
                    return (System.DateTime)new OLEDateAdapter(m_impl.getMSProjectLastUpdate());
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// String get and set forwarded directly.
        /// </summary>
        public string AttentionNotes {
            get {
                try {
                    return m_impl.getAttentionNotes();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setAttentionNotes(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Integer array returned as received.
        /// </summary>
        public int[] PossibleNeedsAttention {
            get {
                try {
                    return m_impl.getPossibleNeedsAttention();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only string from the implementation.
        /// </summary>
        public string WBSCode {
            get {
                try {
                    return m_impl.getWBSCode();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Integer get and set; its text comes from GetOriginDisplayName, and PossibleOrigin
        /// returns an integer array.
        /// </summary>
        public int Origin {
            get {
                try {
                    return m_impl.getOrigin();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setOrigin(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Integer array returned as received.
        /// </summary>
        public int[] PossibleMilestone {
            get {
                try {
                    return m_impl.getPossibleMilestone();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Double get and set; no unit conversion is done in this wrapper.
        /// </summary>
        public double Duration {
            get {
                try {
                    return m_impl.getDuration();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setDuration(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only double from the implementation.
        /// </summary>
        public double EstimatedHoursVariance {
            get {
                try {
                    return m_impl.getEstimatedHoursVariance();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Integer get and set; its text comes from GetPriorityDisplayName.
        /// </summary>
        public int Priority {
            get {
                try {
                    return m_impl.getPriority();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setPriority(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only integer; the wrapper offers no way to fetch the parent object itself.
        /// </summary>
        public int ParentID {
            get {
                try {
                    return m_impl.getParentID();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// String get and set forwarded to the implementation task's getName and setName.
        /// </summary>
        public string Name {
            get {
                try {
                    return m_impl.getName();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setName(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Integer array returned as received.
        /// </summary>
        public int[] PossibleTaskType {
            get {
                try {
                    return m_impl.getPossibleTaskType();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only integer; GetConstraintTypeDisplayName gives its text.
        /// </summary>
        public int ConstraintType {
            get {
                try {
                    return m_impl.getConstraintType();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only double, although Duration can be set.
        /// </summary>
        public double EstimatedHours {
            get {
                try {
                    return m_impl.getEstimatedHours();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Integer array returned as received.
        /// </summary>
        public int[] PossibleConstraintType {
            get {
                try {
                    return m_impl.getPossibleConstraintType();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read from the implementation on each access, separately from Resources.
        /// </summary>
        public int ResourceCount {
            get {
                try {
                    return m_impl.getResourceCount();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only double forwarded from the implementation.
        /// </summary>
        public double ActualHours {
            get {
                try {
                    return m_impl.getActualHours();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Built the same way as PredecessorLinks: null maps to null, and each read gives a new
        /// collection whose edits stay local.
        /// </summary>
        public TaskDependencyCollection SuccessorLinks {
            get {
                try {
                    return (TaskDependencyCollection)TaskDependencyCollection.Wrap(m_impl.getSuccessorLinks());
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only integer from the implementation.
        /// </summary>
        public int EstimatedFinishVariance {
            get {
                try {
                    return m_impl.getEstimatedFinishVariance();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Integer array returned as received.
        /// </summary>
        public int[] PossibleIsMyTask {
            get {
                try {
                    return m_impl.getPossibleIsMyTask();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
    }
    /// <summary>
    /// Wraps a dependency record that names a predecessor and a task by ID. The implementation
    /// object goes to the SimpleTypedResource base as well as to m_impl.
    /// </summary>
    public class TaskDependency :  /* extends */ SimpleTypedResource {
        
        /// <summary>
        /// Set only in the wrapping constructor; the members below forward to it.
        /// </summary>
        private com.quavavio.starteam.TaskDependency m_impl = null;
        
        /// <summary>
        /// Used implicitly by Task.RemoveDependency and by the collection's rebuild loop. A null
        /// wrapper becomes a null implementation.
        /// </summary>
        public static implicit operator com.quavavio.starteam.TaskDependency(TaskDependency arg) {
            return arg==null ? (com.quavavio.starteam.TaskDependency)null : arg.m_impl;
        }

        /// <summary>
        /// Stores impl both in the base and in this typed field.
        /// </summary>
        public TaskDependency(com.quavavio.starteam.TaskDependency impl) : /* base */base(impl) {
            m_impl = impl;
        }
        
        /// <summary>
        /// Returns null for null and a new wrapper otherwise; the collection's element access
        /// relies on this null mapping.
        /// </summary>
        public static TaskDependency Wrap(com.quavavio.starteam.TaskDependency impl) {
            return impl==null ? null : new TaskDependency(impl);
        }

        /// <summary>
        /// Returns display text for a predecessor-type value through the implementation.
        /// </summary>
        public virtual string GetPredecessorTypeDisplayName(int value) {
            try {
                return (string)m_impl.getPredecessorTypeDisplayName(value);
            }
            catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
            }
        }
        /// <summary>
        /// Integer array returned as received from the implementation.
        /// </summary>
        public int[] PossiblePredecessorType {
            get {
                try {
                    return m_impl.getPossiblePredecessorType();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Integer get and set. A changed value is held by the implementation, and IsDirty reports
        /// its state.
        /// </summary>
        public int LagTime {
            get {
                try {
                    return m_impl.getLagTime();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setLagTime(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read straight from the implementation; this wrapper keeps no change flag of its own.
        /// </summary>
        public bool IsDirty {
            get {
                try {
                    return m_impl.isDirty();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Integer get and set; GetPredecessorTypeDisplayName gives its text.
        /// </summary>
        public int PredecessorType {
            get {
                try {
                    return m_impl.getPredecessorType();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
            set {
                try {
                    m_impl.setPredecessorType(value);
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only; the linked task is known only by this integer ID, not as a wrapper.
        /// </summary>
        public int PredecessorID {
            get {
                try {
                    return m_impl.getPredecessorID();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
        /// <summary>
        /// Read-only integer ID of the task on this record.
        /// </summary>
        public int TaskID {
            get {
                try {
                    return m_impl.getTaskID();
                }
                catch (java.lang.Throwable e) {
throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(e);
                }
            }
        }
    }
    /// <summary>
    /// List of TaskDependency wrappers built on ArrayAdapter. It reads elements lazily from an
    /// implementation array, and the implicit operator rebuilds that array from the current
    /// contents when the collection has been modified.
    /// </summary>
    public class TaskDependencyCollection :  /* extends */ ArrayAdapter, /* implements */ IWrapper {
        
        /// <summary>
        /// One shared zero-length array, so m_impl is never null and the element count is 0 when no
        /// array is supplied.
        /// </summary>
        private static readonly com.quavavio.starteam.TaskDependency[] EMPTY = new com.quavavio.starteam.TaskDependency[0];

        /// <summary>
        /// Cached implementation array. It is replaced only by the constructor and by the rebuild
        /// in the implicit operator.
        /// </summary>
        private com.quavavio.starteam.TaskDependency[] m_impl = EMPTY;
        
        public TaskDependencyCollection() : /* base */base() {
        }
        /// <summary>
        /// A null array keeps EMPTY, giving an empty collection rather than a failure; Wrap is the
        /// route that returns null instead.
        /// </summary>
        public TaskDependencyCollection(com.quavavio.starteam.TaskDependency[] impl) : /* base */base() {
            if (impl!=null) m_impl = impl;
        }
        /// <summary>
        /// Passes the elements to the base constructor and leaves m_impl as EMPTY.
        /// </summary>
        public TaskDependencyCollection(TaskDependencyCollection collection) : /* base */base(collection) {
        }
        /// <summary>
        /// Passes the array to the base constructor; m_impl stays EMPTY until a conversion rebuilds
        /// it.
        /// </summary>
        public TaskDependencyCollection(TaskDependency[] array) : /* base */base(array) {
        }
        
        /// <summary>
        /// Unlike the array constructor, a null input yields null here, not an empty collection.
        /// </summary>
        public static TaskDependencyCollection Wrap(com.quavavio.starteam.TaskDependency[] impl) {
            return impl==null ? null : new TaskDependencyCollection(impl);
        }
        /// <summary>
        /// Overrides through which ArrayAdapter sees the implementation array: the count is its
        /// length.
        /// </summary>
        protected override int _GetImplElementCount() {
            return m_impl.Length;
        }
        /// <summary>
        /// Each call wraps the indexed element anew through TaskDependency.Wrap, so a null slot
        /// comes back as null.
        /// </summary>
        protected override object _GetImplElementAt(int i) {
            return TaskDependency.Wrap(m_impl[i]);
        }
        /// <summary>
        /// A non-TaskDependency object makes the cast throw InvalidCastException; null passes the
        /// cast unchanged.
        /// </summary>
        protected override object _GetValidElement(object obj) {
            return (TaskDependency) obj;
        }
        /// <summary>
        /// Goes through the implicit operator below, so a modified collection is rebuilt before its
        /// array is returned.
        /// </summary>
        object IWrapper.Unwrap() {
            return (com.quavavio.starteam.TaskDependency[]) this;
        }
        
        /// <summary>
        /// The argument is dereferenced without a null check, so it must not be null. If Count is 4
        /// after edits and Modified is set, a new 4-slot array is filled by index. Each element is
        /// converted through TaskDependency's implicit operator, and a null stays null.
        /// </summary>
        public static implicit operator com.quavavio.starteam.TaskDependency[](TaskDependencyCollection arg) {
            if (arg.Modified) {
                arg.m_impl = new com.quavavio.starteam.TaskDependency[arg.Count];
                for (int i = 0 ; i != arg.Count ; i++) {
                    arg.m_impl[i] = (com.quavavio.starteam.TaskDependency) arg[i];
                }
                // Clearing the flag makes a second conversion return the same cached array without
                // rebuilding.
                arg.Modified = false;
            }
            return arg.m_impl;
        }
        /// <summary>
        /// Builds a new wrapper array on each call; the elements are the same TaskDependency
        /// objects the collection holds.
        /// </summary>
        public static implicit operator TaskDependency[](TaskDependencyCollection arg) {
            TaskDependency[] _result = new TaskDependency[arg.Count];
            arg.CopyTo(_result, 0);
            return _result;
        }
        /// <summary>
        /// Delegates to the non-generic ICollection.CopyTo of the base, which applies its own index
        /// and length checks.
        /// </summary>
        public void CopyTo(TaskDependency[] array, int index) {
            ((System.Collections.ICollection)this).CopyTo(array, index);
        }
        
        /// <summary>
        /// Typed view over GetAt and SetAt; the getter's cast assumes stored elements are
        /// TaskDependency or null.
        /// </summary>
        public TaskDependency this[int index] {
            get {
                return (TaskDependency) GetAt(index);
            }
            set {
                SetAt(index, value);
            }
        }
        /// <summary>
        /// Typed forms of the IList members; each goes through the base implementation, with no
        /// extra checks here.
        /// </summary>
        public int Add(TaskDependency value) {
            return ((System.Collections.IList)this).Add(value);
        }
        public bool Contains(TaskDependency value) {
            return ((System.Collections.IList)this).Contains(value);
        }
        public int IndexOf(TaskDependency value) {
            return ((System.Collections.IList)this).IndexOf(value);
        }
        public void Insert(int index, TaskDependency value) {
            ((System.Collections.IList)this).Insert(index, value);
        }
        public void Remove(TaskDependency value) {
            ((System.Collections.IList)this).Remove(value);
        }
        
        /// <summary>
        /// These new methods hide the base versions and return this, so calls can be chained, e.g.
        /// c.Append(a).SortByID().
        /// </summary>
        public new TaskDependencyCollection Append(TaskDependencyCollection collection) {
            base.Append(collection);
            return this;
        }
        public new TaskDependencyCollection Append(TaskDependency[] array) {
            base.Append(array);
            return this;
        }
        public new TaskDependencyCollection Sort(System.Collections.IComparer comparer) {
            base.Sort(comparer);
            return this;
        }
        public new TaskDependencyCollection Reverse() {
            base.Reverse();
            return this;
        }
        
        /// <summary>
        /// Linear scan in current order: the first element whose ID matches is returned, and null
        /// is returned when none matches or the collection is empty.
        /// </summary>
        public TaskDependency FindByID(int id) {
            foreach (TaskDependency item in this) {
                if (item.ID == id) {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Sorts this collection in place by ascending ID and returns it for chaining.
        /// </summary>
        public TaskDependencyCollection SortByID() {
            Sort(new CompareByID());
            return this;
        }

        /// <summary>
        /// Orders by subtracting IDs. For IDs 7 and 3, the result is 4, which is positive, so the
        /// element with ID 7 sorts after the one with ID 3. Equal IDs give 0.
        /// </summary>
        private class CompareByID : System.Collections.IComparer {
            public int Compare(object x, object y) {
                int result = ((TaskDependency)x).ID;
                int result2 = ((TaskDependency)y).ID;
                return result - result2;
            }
        }
    }
}
