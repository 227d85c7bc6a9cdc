/*
 * Wraps an underlying StarTeam security log entry, and arrays of them, as .NET types.
 * SecurityLogEntry holds one underlying object; each property reads a value from it, wraps any
 * returned object in its matching wrapper type, and rethrows Java throwables as exceptions built
 * by Wrapper.Wrap. SecurityLogEntryCollection works with the ArrayAdapter base: the base reads
 * elements through the overridden element hooks, and converting the collection back to an
 * underlying array rebuilds that array from the current elements when the Modified flag is set.
 */
using System;
using System.Collections;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;
///<summary>Auto-generated wrapper class for com.quavavio.starteam.SecurityLogEntry</summary>
namespace Elrevia.StarTeam {
public class SecurityLogEntry : Elrevia.StarTeam.Util.JSharp.IWrapper {
	/// <summary>
	/// Calls SDKWrapper.Init before the type is first used, so it runs ahead of every constructor
	/// call and every property read.
	/// </summary>
	static SecurityLogEntry(){
		SDKWrapper.Init();
	}
	private com.quavavio.starteam.SecurityLogEntry m_impl = null;
	public SecurityLogEntry(com.quavavio.starteam.SecurityLogEntry impl){
		m_impl = impl;
	}
	/// <summary>
	/// Returns null for null input instead of a wrapper around null, so callers can pass optional
	/// results straight through.
	/// </summary>
	public static SecurityLogEntry Wrap(com.quavavio.starteam.SecurityLogEntry impl){
		if (impl != null) return new SecurityLogEntry(impl);
		else return null;
	}
	object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap() { return m_impl; }
	/// <summary>
	/// Maps a null wrapper to null; otherwise hands back the same underlying object the wrapper
	/// holds.
	/// </summary>
	public static implicit operator com.quavavio.starteam.SecurityLogEntry(SecurityLogEntry arg) {
		if (arg != null) return arg.m_impl;
		else return null;
	}
	public override string ToString(){ return m_impl.ToString(); }
	/// <summary>
	/// Wrappers are equal when their underlying objects are equal, so two wrappers around one entry
	/// compare equal; the cast on other goes through the implicit operator above.
	/// </summary>
	public override bool Equals(object obj) {
		SecurityLogEntry other = obj as SecurityLogEntry;
		return other != null && m_impl.Equals((com.quavavio.starteam.SecurityLogEntry)other);
	}
	public override int GetHashCode() { return m_impl.GetHashCode(); }
	public string ObjectDisplayText {
		get {
			// Every getter uses this pattern: a Java throwable from the underlying call is caught
			// and rethrown in the form produced by Wrapper.Wrap.
			try { return m_impl.getObjectDisplayText(); } catch(java.lang.Throwable ex){ throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(ex); }
		}
	}
	public ObjectACLSecLogID ObjectACLSecLogID {
		get {
			try { return ObjectACLSecLogID.Wrap(m_impl.getObjectACLSecLogID()); } catch(java.lang.Throwable ex){ throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(ex); }
		}
	}
	public int UserID {
		get {
			try { return m_impl.getUserID(); } catch(java.lang.Throwable ex){ throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(ex); }
		}
	}
	public ContainerACLSecLogID ContainerACLSecLogID {
		get {
			try { return ContainerACLSecLogID.Wrap(m_impl.getContainerACLSecLogID()); } catch(java.lang.Throwable ex){ throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(ex); }
		}
	}
	public Workstation Workstation {
		get {
			try { return Workstation.Wrap(m_impl.getWorkstation()); } catch(java.lang.Throwable ex){ throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(ex); }
		}
	}
	public UserGroupSecLogID UserGroupSecLogID {
		get {
			try { return UserGroupSecLogID.Wrap(m_impl.getUserGroupSecLogID()); } catch(java.lang.Throwable ex){ throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(ex); }
		}
	}
	public bool IsFailure {
		get {
			try { return m_impl.isFailure(); } catch(java.lang.Throwable ex){ throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(ex); }
		}
	}
	public User User {
		get {
			try { return User.Wrap(m_impl.getUser()); } catch(java.lang.Throwable ex){ throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(ex); }
		}
	}
	public int WorkstationID {
		get {
			try { return m_impl.getWorkstationID(); } catch(java.lang.Throwable ex){ throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(ex); }
		}
	}
	public DateTime Timestamp {
		get {
			// The underlying timestamp is passed to OLEDateAdapter, and that adapter's explicit
			// cast produces the DateTime.
			try { return (DateTime)new Elrevia.StarTeam.Util.OLEDateAdapter(m_impl.getTimestamp()); } catch(java.lang.Throwable ex){ throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(ex); }
		}
	}
	public AccessCheckSecLogID AccessCheckSecLogID {
		get {
			try { return AccessCheckSecLogID.Wrap(m_impl.getAccessCheckSecLogID()); } catch(java.lang.Throwable ex){ throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(ex); }
		}
	}
}
}
///<summary>Auto-generated wrapper class for com.quavavio.starteam.SecurityLogEntry[]</summary>
namespace Elrevia.StarTeam {
public class SecurityLogEntryCollection : Elrevia.StarTeam.Util.ArrayAdapter, Elrevia.StarTeam.Util.JSharp.IWrapper {
	/// <summary>
	/// Starts as the shared empty array, so m_impl is never null.
	/// </summary>
	private com.quavavio.starteam.SecurityLogEntry[] m_impl = EMPTY;
	//constructors
	public SecurityLogEntryCollection() : base() {}
	/// <summary>
	/// A null array leaves m_impl as EMPTY, which gives a collection with zero elements.
	/// </summary>
	public SecurityLogEntryCollection(com.quavavio.starteam.SecurityLogEntry[] impl) { if (impl != null) m_impl = impl; }
	public SecurityLogEntryCollection(SecurityLogEntryCollection collection) : base(collection) {}
	public SecurityLogEntryCollection(SecurityLogEntry[] array) : base(array) {}
	public static SecurityLogEntryCollection Wrap(com.quavavio.starteam.SecurityLogEntry[] impl) {
		if (impl != null) return new SecurityLogEntryCollection(impl);
		else return null;
	}
	protected override int _GetImplElementCount() { return m_impl.Length; }
	/// <summary>
	/// Each read wraps the raw element again, so it returns a new wrapper object, or null for a
	/// null slot.
	/// </summary>
	protected override object _GetImplElementAt(int i) { return SecurityLogEntry.Wrap(m_impl[i]); }
	/// <summary>
	/// The cast throws InvalidCastException for any object that is not a SecurityLogEntry; null
	/// passes.
	/// </summary>
	protected override object _GetValidElement(object obj) { return (SecurityLogEntry)obj; }
	/// <summary>
	/// Unwraps through the implicit operator, so edits that are still pending get written into the
	/// array first.
	/// </summary>
	object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap() { return (com.quavavio.starteam.SecurityLogEntry[])this; }
	public static implicit operator com.quavavio.starteam.SecurityLogEntry[](SecurityLogEntryCollection arg) {
		// Rebuilds only after edits. For example, adding one entry to a three-entry collection
		// gives Count 4, so a new 4-slot array is filled through the element wrappers' implicit
		// operator. Modified is then cleared, so later conversions reuse that array.
		if (arg.Modified) {
			arg.m_impl = new com.quavavio.starteam.SecurityLogEntry[(uint)arg.Count];
			for (int i = 0; i < arg.Count; i++) { arg.m_impl[i] = (com.quavavio.starteam.SecurityLogEntry)arg[i]; }
			arg.Modified = false;
		}
		return arg.m_impl;
	}
	/// <summary>
	/// Copies into a new array, so changing the result does not change the collection.
	/// </summary>
	public static implicit operator SecurityLogEntry[](SecurityLogEntryCollection arg) {
		SecurityLogEntry[] array = new SecurityLogEntry[arg.Count];
		arg.CopyTo(array, 0);
		return array;
	}
	//required strongly typed override to call super and specify result type
	public void CopyTo(SecurityLogEntry[] array, int index) { ICollection thiz = this; thiz.CopyTo(array, index); }
	public new SecurityLogEntry this[int index] { get { return (SecurityLogEntry)GetAt(index); } set { SetAt(index, value); } }
	/// <summary>
	/// The typed members forward to the base's IList and ICollection implementations through an
	/// interface-typed reference.
	/// </summary>
	public int Add(SecurityLogEntry value) { IList thiz = this; return thiz.Add(value); }
	public bool Contains(SecurityLogEntry value) { IList thiz = this; return thiz.Contains(value); }
	public int IndexOf(SecurityLogEntry value) { IList thiz = this; return thiz.IndexOf(value); }
	public void Insert(int index, SecurityLogEntry value) { IList thiz = this; thiz.Insert(index, value); }
	public void Remove(SecurityLogEntry value) { IList thiz = this; thiz.Remove(value); }
	/// <summary>
	/// These return this so calls can be chained.
	/// </summary>
	public new SecurityLogEntryCollection Append(SecurityLogEntryCollection collection) { base.Append(collection); return this; }
	public new SecurityLogEntryCollection Append(SecurityLogEntry[] array) { base.Append(array); return this; }
	public new SecurityLogEntryCollection Sort(IComparer comparer) { base.Sort(comparer); return this; }
	public new SecurityLogEntryCollection Reverse() { base.Reverse(); return this; }
	//singleton
	private static com.quavavio.starteam.SecurityLogEntry[] EMPTY = new com.quavavio.starteam.SecurityLogEntry[0];
}
}
