/*
 * Exposes a read-only view of an SDK item reference. Each property forwards to the wrapped
 * object's matching getter and returns its value unchanged, except the four time properties, which
 * go through OLEDateAdapter to become System.DateTime. Any java Throwable raised by a getter is
 * caught and rethrown as whatever Wrapper.Wrap returns, so callers see the library's exception
 * types rather than Java ones. Wrap and the implicit conversion move between the wrapper and the
 * SDK object, mapping null to null.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;
	using Throwable = java.lang.Throwable;

	/// <summary>
	/// Represents a reference to an <see cref="Item"/>.
	/// </summary>
	public class ItemReference : SimpleTypedResource
	{
		/// <summary>
		/// Held as the exact SDK type so the getters below can call the reference-specific methods
		/// directly; the same object is also passed to the base constructor.
		/// </summary>
		private com.quavavio.starteam.ItemReference m_impl = null;

		public ItemReference(com.quavavio.starteam.ItemReference impl) : base(impl)
		{
			this.m_impl = impl;
		}

		/// <summary>
		/// Returns null for null input instead of building a wrapper around nothing, so a missing
		/// reference from the SDK stays null for the caller.
		/// </summary>
		static public ItemReference Wrap(com.quavavio.starteam.ItemReference impl)
		{
			return (impl != null) ? new ItemReference(impl) : null;
		}

		/// <summary>
		/// Lets an ItemReference be passed wherever the SDK type is expected; a null wrapper
		/// converts to null rather than throwing.
		/// </summary>
		static public implicit operator com.quavavio.starteam.ItemReference(ItemReference arg)
		{
			return (arg != null) ? arg.m_impl : null;
		}

		public string DotNotation
		{
			get {
				try { return this.m_impl.getDotNotation(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int DeletedUserID
		{
			get {
				try { return this.m_impl.getDeletedUserID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int ItemID
		{
			get {
				try { return this.m_impl.getItemID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public System.DateTime DeletedTime
		{
			get {
				// The SDK time value is handed to OLEDateAdapter, and the result becomes the
				// returned System.DateTime through that adapter's conversion; CreatedTime,
				// EndModifiedTime and ModifiedTime follow the same path.
				try { return new OLEDateAdapter(this.m_impl.getDeletedTime()); } catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public string FolderPath
		{
			get {
				try { return this.m_impl.getFolderPath(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public System.DateTime CreatedTime
		{
			get {
				try {
					return new OLEDateAdapter(this.m_impl.getCreatedTime());
				} catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int ObjectID
		{
			get {
				try { return this.m_impl.getObjectID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int ViewID
		{
			get {
				try { return this.m_impl.getViewID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public bool IsRelated
		{
			get {
				try { return this.m_impl.isRelated(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public bool IsViewDeleted
		{
			get {
				try { return this.m_impl.isViewDeleted(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public string ViewPath
		{
			get {
				try { return this.m_impl.getViewPath(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public string ProjectName
		{
			get {
				try { return this.m_impl.getProjectName(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public System.DateTime EndModifiedTime
		{
			get {
				try {
					return new OLEDateAdapter(this.m_impl.getEndModifiedTime()); 
				}
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int DerivedCount
		{
			get {
				try { return this.m_impl.getDerivedCount(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int CreatedUserID
		{
			get {
				try { return this.m_impl.getCreatedUserID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int FolderItemID
		{
			get {
				try { return this.m_impl.getFolderItemID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int ModifiedUserID
		{
			get {
				try { return this.m_impl.getModifiedUserID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public int ProjectID
		{
			get {
				try { return this.m_impl.getProjectID(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public System.DateTime ModifiedTime
		{
			get { 
				try { return new OLEDateAdapter(this.m_impl.getModifiedTime()); } 
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}

		public bool IsDeleted
		{
			get {
				try { return this.m_impl.isDeleted(); }
				catch (Throwable x) { throw Wrapper.Wrap(x); }
			}
		}
	}
}
